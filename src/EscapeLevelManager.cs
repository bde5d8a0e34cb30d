/*
 * Runs an escape mission. The player reaches waypoints in order while a timer counts up, and
 * finishing gives 1 to 3 stars by time. The mission fails when PlayerHealth reaches 0, or when the
 * player stays slow near an AI car until a countdown runs out. failed and wined each lock out the
 * other outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapeLevelManager : MonoBehaviour {

	public Waypoints_Holder holderWaypoints;

	public Material wayOff;
	public Material wayOn;
	public Material wayFinish;

	public int nWay;
	public Transform currentWaypoint;

	public actWindow nextSFX;
	public ArrowTarget targetArrow;
	public CalculatePosition miniMapPos;
	public CalculatePosition bigMapPos;

	public float timeLeft;
	public Text timeLeftText;

	/// <summary>
	/// Static, so any code can lower it; Awake resets it to 100 for each level.
	/// </summary>
	public static float PlayerHealth;
	public RectTransform healthBar;
	public GameObject smoke;

	public float star3time;
	public float star2time;
	public bool failed;
	public bool wined;

	public actWindow winSfx;
	public GameObject levelComplete;

	public Transform playerCar;
	public Rigidbody playerRigid;

	public Transform[] aiCars;
	public bool stoping;
	 public float distEnabl;
	public float speedEnabl;

	public Text failTime;
	public float failTimeo;
	public float maxFailTimeo;


	/// <summary>
	/// stoping turns on when the player is slower than speedEnabl with any AI car within distEnabl.
	/// It turns off only when the speed is back at speedEnabl, not when the cars move away.
	/// </summary>
	void failStopingCar(){
		if (!failed && !wined) {
			if(playerRigid.velocity.magnitude < speedEnabl){
				for(int i=0;i<aiCars.Length;i++){
					if(Vector3.Distance(aiCars[i].position,playerCar.position) < distEnabl){
						stoping = true;
					}
				}
			}else{
				stoping = false;
			}

			if(stoping){
				if(failTimeo > 0){
					failTimeo -= Time.deltaTime;
					// "f0" shows whole seconds.
					failTime.text = "" + failTimeo.ToString ("f0");
				}else{
					smoke.SetActive(true);
					objectManager.LevelUI.SetActive (false);
					MessangeScreens.failWindow.GetComponent<MissionFailed> ().missionFail ("caughtUp");
					MessangeScreens.failWindow.SetActive (true);
					LevelManager.musicVolume = 0.5f;
					failed = true;
				}
			}else{
				failTime.text = string.Empty;
				// Refills the countdown whenever the player is not stopped, so it must run out in
				// one unbroken stretch.
				failTimeo = maxFailTimeo;
			}
		}
	}

	void Awake () {
		PlayerHealth = 100;		
	}

	void Start () {
		currentWaypoint = holderWaypoints.waypoints [nWay].transform;
		targetArrow.target = currentWaypoint;
		miniMapPos.OwnerObj = currentWaypoint;
		bigMapPos.OwnerObj = currentWaypoint;
		currentWaypoint.gameObject.tag = "wayOn";
		currentWaypoint.GetComponent<MeshRenderer> ().material = wayOn;
		playerCar = objectManager.PlayerCar;
		playerRigid = playerCar.GetComponent<Rigidbody>();
	}

	void Update () {
		levelFail ();
		crashFail ();
		failStopingCar ();
	}
	void crashFail(){
		if (PlayerHealth <= 0) {
			if (!failed && !wined) {
				smoke.SetActive(true);
				objectManager.LevelUI.SetActive (false);
				MessangeScreens.failWindow.GetComponent<MissionFailed> ().missionFail ("caughtUp");
				MessangeScreens.failWindow.SetActive (true);
			LevelManager.musicVolume = 0.5f;
				failed = true;
			}
		} else {
			// The bar slides left by the missing health: 100 gives 0 and 40 gives -60.
			healthBar.localPosition =new Vector2(-100 + PlayerHealth,0);		
		}
	}

	/// <summary>
	/// Counts elapsed time up, not down, and freezes it once the level is won.
	/// </summary>
	void levelFail(){
		if (!wined) {
			timeLeft += Time.deltaTime;
			timeLeftText.text = "Time: " + timeLeft.ToString ("f0");
		}
	}

	/// <summary>
	/// Hides the reached waypoint and activates the next one, with the finish material on the last.
	/// It repoints the arrow and both map markers at it. Reaching the last one completes the level.
	/// </summary>
	public void nextWaypoint(){
		if (!failed) {
			if (nWay < holderWaypoints.waypoints.Length-1) {
				currentWaypoint.gameObject.SetActive (false);
				currentWaypoint.GetComponent<MeshRenderer> ().material = wayOff;
				currentWaypoint.gameObject.tag = "wayOff";
				nWay += 1;
				currentWaypoint = holderWaypoints.waypoints [nWay].transform;
				currentWaypoint.gameObject.tag = "wayOn";
				if (nWay < holderWaypoints.waypoints.Length-1) {
					currentWaypoint.GetComponent<MeshRenderer> ().material = wayOn;
				} else {
					currentWaypoint.GetComponent<MeshRenderer> ().material = wayFinish;
				}
				currentWaypoint.gameObject.SetActive (true);
				nextSFX.clicksound ();
				targetArrow.target = currentWaypoint;
				miniMapPos.OwnerObj = currentWaypoint;
				bigMapPos.OwnerObj = currentWaypoint;
			} else {
				currentWaypoint.gameObject.SetActive (false);
				playerComplete ();
			}
		}
	}

	/// <summary>
	/// Example with star3time 60 and star2time 90: 55 s gives 3 stars, 75 s gives 2, 100 s gives 1.
	/// When star3time is not above star2time, exactly one branch runs.
	/// </summary>
	public void playerComplete(){
		if (!wined) {
			if (timeLeft <= star3time) {
				levelComplete.GetComponent<LevelComplete> ().complete (3, true, true, "Your Time: " + timeLeft.ToString ("f0") + " s");
			}
			if (timeLeft <= star2time && timeLeft > star3time) {
				levelComplete.GetComponent<LevelComplete> ().complete (2, true, true, "Your Time: " + timeLeft.ToString ("f0") + " s");
			}
			if (timeLeft > star2time) {
				levelComplete.GetComponent<LevelComplete> ().complete (1, true, true, "Your Time: " + timeLeft.ToString ("f0") + " s");
			}
			levelComplete.SetActive (true);
			LevelManager.musicVolume = 0.5f;
			winSfx.clicksound ();
			wined = true;
		}
	}
}
