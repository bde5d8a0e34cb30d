/*
 * Places the chosen player car at startup and handles drowning and respawning. Awake does the
 * placement only in the scene at build index 2: it picks the car, chooses a saved or default spawn
 * point, and then either moves the car there or restores a position held in GameManager. It then
 * hands the car to objectManager. fallWater freezes the car, switches to the drown camera and
 * shows the respawn UI, and respawnClick undoes this at respawnWaterPoint. Update takes the car
 * from objectManager while PlayerCar is null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RespawnManager : MonoBehaviour {

	public bool isLevel;
	public Transform[] PlayerCars;
	public Transform PlayerCar;

	public int spawnN;
	public Transform defaultSpawnPoint;
	public Transform[] SpawnPoint;
	public Transform currentSpawnPoint;
   
	[Space(30)]
	[Header("WaterRespawn")]
	public Transform respawnWaterPoint;
	public static bool isDrownded;

    public GameObject  PlayUI, RespawnUI;
	public actWindow sfxWater;
	public bool drownTestCam;

    void Awake() {
		
		isDrownded = false;
		PauseMenuOne.Paused = false;

		if(SceneManager.GetActiveScene().buildIndex == 2)
        {
			int CarNow = GameManager.PlayerCar;

			// Indices 0 and 3 are swapped, so PlayerCar 3 selects PlayerCars[0] and 0 selects
			// PlayerCars[3]. Other values map to themselves, and the other scenes' branch below
			// swaps nothing.
			if (GameManager.PlayerCar == 3)
				CarNow = 0;

			if (GameManager.PlayerCar == 0)
				CarNow = 3;
			
			PlayerCar = PlayerCars[CarNow];

			if (PlayerPrefs.HasKey("SpawnPoint") ) {

				// The saved index is used only when homeSpawno is false, and it is not checked
				// against the length of SpawnPoint.
				if(!GameManager.homeSpawno)
                {
					spawnN = PlayerPrefs.GetInt ("SpawnPoint");
					currentSpawnPoint = SpawnPoint [spawnN];
								
				} else
					currentSpawnPoint = defaultSpawnPoint;

			} else
				currentSpawnPoint = defaultSpawnPoint;

			if (!GameManager.continueLoad) {
				
				PlayerCar.position = currentSpawnPoint.position;
				PlayerCar.rotation = currentSpawnPoint.rotation; 

			} else {		
								
				Debug.Log (GameManager.nowPosition);

				PlayerCar.position = GameManager.nowPosition;
				PlayerCar.eulerAngles = GameManager.nowRotation;
				// Clearing continueLoad makes the saved position apply for this one load only.
				GameManager.continueLoad = false;	
			}		

		} else
			PlayerCar = PlayerCars [GameManager.PlayerCar];
		objectManager.PlayerCar = PlayerCar;
	}



	public void fallWater()
	{
		PlayerCar.GetComponent<Rigidbody>().useGravity=false;
		// Gravity is off and speed is cut to a quarter, so a car entering at 20 m/s keeps moving
		// at 5 m/s.
		PlayerCar.GetComponent<Rigidbody>().velocity *=  0.25f;  
		isDrownded=true;
		objectManager.camSwitch.drownCam();	
		PlayerCar.GetComponent<RCCCarControllerV2>().enabled = false;
		PauseMenuOne.Paused = true;
		sfxWater.clicksound ();		
		PlayUI.SetActive (false);
		RespawnUI.SetActive (true);
		if(isLevel)
        {
			RespawnUI.GetComponent<MissionFailed>().missionFail("drowned");
			LevelManager.musicVolume = 0.5f;
		}

	}

	public void respawnClick()
	{
		isDrownded=false;
		PlayerCar.GetComponent<Rigidbody>().useGravity=true;
		// The body is kinematic with zeroed velocities while it is moved, then released below, so
		// no earlier momentum carries into the respawn.
		PlayerCar.GetComponent<Rigidbody>().isKinematic =true;
		PlayerCar.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		PlayerCar.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		PlayerCar.position = respawnWaterPoint.position;
		PlayerCar.rotation = respawnWaterPoint.rotation; 
		PauseMenuOne.Paused = false;
		PlayerCar.GetComponent<RCCCarControllerV2>().enabled = true;
		PlayerCar.GetComponent<RCCCarControllerV2>().currentGear = 0;
		PlayerCar.GetComponent<Rigidbody>().isKinematic =false;
		RespawnUI.SetActive (false);
		PlayUI.SetActive (true);
		IAS_Manager.Instance.ResetMainBanners(-1);

	}

	void Update() {

		if (PlayerCar == null && objectManager.PlayerCar != null)
			PlayerCar = objectManager.PlayerCar;

	}
}
