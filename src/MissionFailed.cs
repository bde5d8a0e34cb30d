using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fail window: shows why the mission failed. Retry and back to world do what the level's
/// complete window does.
/// </summary>
public class MissionFailed : MonoBehaviour {

	public bool failed;
	public Text texto;
	public string caughtUp = "You were caught";
	public string hitTarget = "You hit the target";
	public string timeIsUp = "Time is up";
	public string outrun = "The target got away";
	public string drowned = "Your car drowned";

	public void missionFail (string reason) {
		failed = true;
		if (reason == "caughtUp") texto.text = caughtUp;
		if (reason == "hitTarget") texto.text = hitTarget;
		if (reason == "timeIsUp") texto.text = timeIsUp;
		if (reason == "outrun") texto.text = outrun;
		if (reason == "drowned") texto.text = drowned;
	}

	public void retry () {
		MessangeScreens.completeWindow.GetComponent<LevelComplete> ().retry ();
	}

	public void abortMission () {
		MessangeScreens.completeWindow.GetComponent<LevelComplete> ().toWorld ();
	}
}
