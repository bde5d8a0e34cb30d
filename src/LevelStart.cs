using UnityEngine;

/// <summary>
/// A level's start: the start window (startwin registers it) closes and the level UI opens and is
/// registered as objectManager.LevelUI.
/// </summary>
public class LevelStart : MonoBehaviour {

	public GameObject startWindow;
	public GameObject levelUI;

	public void startLevel () {
		startWindow.SetActive (false);
		levelUI.SetActive (true);
		objectManager.LevelUI = levelUI;
	}
}
