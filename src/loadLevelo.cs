/*
 * Button handler that loads scene loadd, optionally recording the menu window to open, showing a
 * loading window and requesting an interstitial ad first.
 */
using UnityEngine;

public class loadLevelo : MonoBehaviour {

	public int loadd;

	public bool toMenu;
	public int win;
	public bool useLoadingWindow;
	public GameObject LoadingWindow;
	public GameObject deactWindow;
	public bool showInterstitial;

	public void loado(){

		if (toMenu == true) {
			GameManager.LoadWindow = win;
			// Leaving scene 2 for window 1 also stores the current SetTime value in
			// GameManager.OpenWorldTime.
			if (Application.loadedLevel == 2) {
				if (win == 1) {
					GameManager.OpenWorldTime = SetTime.TimeNow;
				}
			}

		}
		if (useLoadingWindow) {
			LoadingWindow.SetActive (true);
			deactWindow.SetActive (false);
		}
		if (showInterstitial) {
			AdMob_Manager.Instance.ShowInterstitial (true);
		}
		Application.LoadLevel (loadd);
	}


}
