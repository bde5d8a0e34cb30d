/*
 * Button handler that tells the fail window's MissionFailed to retry the mission when isRestart is
 * set, or to abort it otherwise.
 */
using UnityEngine;

public class abortMission : MonoBehaviour {
	public bool isRestart=false;
	public MissionFailed misfail;
	// Use this for initialization
	void Start () {
		misfail = MessangeScreens.failWindow.GetComponent<MissionFailed> ();
	}
	public void clicko () {
		if (isRestart) {
			misfail.retry ();
		} else {
			misfail.abortMission ();
		}
	}
}
