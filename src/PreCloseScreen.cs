/*
 * Escape toggles a quit panel, freezing time unless the game is already paused. psCheck records
 * whether it was already paused, so closing the panel lifts only a pause it started itself. While
 * isWaitAd is true, Escape does nothing.
 */
using UnityEngine;

public class PreCloseScreen : MonoBehaviour
{
	public string rateUrl;
	public GameObject PreClose;
	public static bool isPreclose;
	public static bool isWaitAd;
	public bool psCheck;
	public static PauseMenuOne pauseMen;

	public void Quito(){
		Application.Quit ();
	}

	public void rateClick(){
		Application.OpenURL (rateUrl);
	}

	public void Resume(){
		PreClose.SetActive (false);
		isPreclose = false;
		if (!psCheck) {
			PauseMenuOne.Paused = false;
			Time.timeScale = 1.0f;
		}
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape) && !isWaitAd) {
			if (!isPreclose) {
				PreClose.SetActive (true);
				isPreclose = true;
				if (!PauseMenuOne.Paused) {
					Time.timeScale = 0f;
					PauseMenuOne.Paused = true;
					psCheck = false;
				} else {
					psCheck = true;
				}
			} else {
				PreClose.SetActive (false);
				isPreclose = false;
				if (!psCheck) {
					PauseMenuOne.Paused = false;
					Time.timeScale = 1.0f;
				}
			}
		}
	}
}
