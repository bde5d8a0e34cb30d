/*
 * Runs a timed checkpoint race in which waypoints from holderWaypoints must be reached in order
 * before timeLeft runs out. Start marks waypoint nWay as active and points the arrow and both map
 * markers at it. nextWaypoint is called on each waypoint reached; it adds timeAdd seconds and
 * advances. Update counts the timer down and opens the fail window once time is up. Passing the
 * last waypoint calls playerComplete, which grades stars by hitedAllStatic, a static hit counter
 * that Start resets and Update copies into hitedAll.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficRaceLevelManager : MonoBehaviour {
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
	public InstantiateTextAdd timeAddInst;
	public float timeAdd;
	public float timeLeft;
	public Text timeLeftText;
	public Text hitcarsText;
	public static int hitedAllStatic;
	public int hitedAll;
	public int star2hit;

	public bool failed = false;
	public bool wined = false;
	public actWindow winSfx;

	public GameObject levelComplete;

	void Start () {
		currentWaypoint = holderWaypoints.waypoints [nWay].transform;
		targetArrow.target = currentWaypoint;
		miniMapPos.OwnerObj = currentWaypoint;
		bigMapPos.OwnerObj = currentWaypoint;

		currentWaypoint.gameObject.tag = "wayOn";
		currentWaypoint.GetComponent<MeshRenderer> ().material = wayOn;

		// Clears the shared hit counter so hits from an earlier run do not carry into this level.
		hitedAllStatic = 0;
	}

	void Update () {
		levelFail ();
		hitedAll = hitedAllStatic;
	}

	void levelFail () {
		// After a win the timer freezes. failed makes sure the fail window opens only once.
		if (!wined) {
			if (timeLeft > 0) {
				timeLeft -= Time.deltaTime;
				timeLeftText.text = "Timer: " + timeLeft.ToString ("f0");
				hitcarsText.text = "Hit Cars: " + hitedAll;
			} else {
				if (!failed) {
					objectManager.LevelUI.SetActive (false);
					MessangeScreens.failWindow.GetComponent<MissionFailed> ().missionFail ("timeIsUp");
					MessangeScreens.failWindow.SetActive (true);
					LevelManager.musicVolume = 0.5f;
					failed = true;
				}
			}
		}
	}

	public void nextWaypoint () {
		// Once the level has failed, reaching waypoints does nothing.
		if (!failed) {
			if (nWay < holderWaypoints.waypoints.Length - 1) {
				timeLeft += timeAdd;
				timeAddInst.InstantiateText ("+" + timeAdd + " s");
				currentWaypoint.gameObject.SetActive (false);
				currentWaypoint.GetComponent<MeshRenderer> ().material = wayOff;
				currentWaypoint.gameObject.tag = "wayOff";
				nWay += 1;
				currentWaypoint = holderWaypoints.waypoints [nWay].transform;
				currentWaypoint.gameObject.tag = "wayOn";
				// With 5 waypoints, indexes 1 to 3 get wayOn here and index 4 gets wayFinish.
				if (nWay < holderWaypoints.waypoints.Length - 1) {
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

	public void playerComplete () {
		if (!wined) {
			// Finishing counts only while time is left. Stars: 0 hits gives 3, 1 to star2hit gives
			// 2, more gives 1. For example, with star2hit 3, 2 hits gives 2 stars.
			if (timeLeft > 0) {
				if (hitedAll == 0) {
					levelComplete.GetComponent<LevelComplete> ().complete (3, true, true, "hited Cars: " + hitedAll);
				}
				if (hitedAll <= star2hit & hitedAll > 0) {
					levelComplete.GetComponent<LevelComplete> ().complete (2, true, true, "hited Cars: " + hitedAll);
				}
				if (hitedAll > star2hit) {
					levelComplete.GetComponent<LevelComplete> ().complete (1, true, true, "hited Cars: " + hitedAll);
				}
				levelComplete.SetActive (true);
				LevelManager.musicVolume = 0.5f;
				winSfx.clicksound ();
				wined = true;
			}
		}
	}
}
