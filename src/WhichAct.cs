/*
 * At scene start, sets timeScale to 1 and opens the main menu with music when
 * GameManager.LoadWindow is 0, or otherwise the garage in gameplay mode.
 */
using UnityEngine;

public class WhichAct : MonoBehaviour {
	public GameObject menu;
	public GameObject garage;
	public int which;
	public ApplyCar apply;
	public GameObject mus;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		which = GameManager.LoadWindow;
		if (which == 0) {
			mus.SetActive (true);
			menu.SetActive (true);
			GameManager.savedTrack = false;
		} else {
			apply.isGameplay = true;
			apply.changeText ();
			garage.SetActive (true);

		}
	}
	
}
