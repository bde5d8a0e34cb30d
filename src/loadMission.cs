/*
 * Starts a mission after a delay. StartMission saves the music position, hides the player UI and
 * arms a timer of startTime seconds. When the timer runs out, Update calls PlayMission once.
 * PlayMission stores the spawn point, then either loads the mission scene or, for a garage
 * mission, returns to scene 1 with window 1.
 */
using UnityEngine;

public class loadMission : MonoBehaviour
{

    public MusicManagerRandomTime musManager;
	public GameObject PlayerUI;
	public actWindow sfx;
	public float startTime;
	public float ti;
	public int NumberMission;
	public bool started;
	public bool loaded;
	public bool LOADO;
	public bool isgaragel;

	void Awake(){
		// Stores this object's position as the shared center point, where objectManager places the
		// player's holder object.
		objectManager.centerPoint = transform.position;
	}

	public void StartMission(int number, bool isgarage)
    {

        // The music position is saved on every call, including repeats that are ignored.
        musManager.SaveTrackMoment();

		// Only the first call is honoured; later calls change neither the destination nor the timer.
		if (started == false) {
			isgaragel = isgarage;
			PlayerUI.SetActive (false);
			sfx.clicksound ();
			ti = startTime;
			NumberMission = number;
			started = true;
		}

	}

	void PlayMission(){
		GameManager.homeSpawno = false;
		if (isgaragel == false) {
			GameManager.continueLoad = false;
			GameManager.OpenWorldTime = SetTime.TimeNow;
			// spawnPoint is zero-based, so mission 1 stores 0 and loads scene 3.
			GameManager.spawnPoint = NumberMission-1;
			GameManager.saveSpawnPoint ();
			objectManager.loadingObject.SetActive (true);
			Application.LoadLevel (2 + NumberMission);
		} else {
			GameManager.continueLoad = false;
			GameManager.OpenWorldTime = SetTime.TimeNow;
			GameManager.spawnPoint = NumberMission-1;
			GameManager.saveSpawnPoint ();
			objectManager.loadingObject.SetActive (true);
			GameManager.LoadWindow = 1;
			Application.LoadLevel (1);
		}
	}

	void Update () {
		if (started == true) {
			if (ti > 0f) {
				ti -= Time.deltaTime;
			} else {
				ti = 0f;
				// loaded stops PlayMission from running again on later frames while ti stays at
				// zero.
				if (loaded == false) {
					PlayMission ();
					loaded = true;
				}
			}
		}
	}
}
