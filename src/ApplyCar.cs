/*
 * Confirm button in the garage. It labels itself "Go" in gameplay or "Ok" otherwise, saves the
 * shown car as the player's car, logs it, then either loads a level or swaps two panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyCar : MonoBehaviour {

	public bool isGameplay;

	public Text okText;
	public GarageCars garagecars;
	public GameObject deact,act;

	public actWindow sfx;

	public void changeText(){
		if (isGameplay) {
			okText.text = "Go";	
		} else {
			okText.text = "Ok";
		}
	}

	public void activate()
	{
		sfx.clicksound();
		GameManager.PlayerCar = garagecars.car;
		GameManager.savePlayerCar();
		// The logged car number is 1-based, so car 0 is logged as 1.
		GoogleAnalytics.Instance.LogEvent("Garage Action", "Selected Car", "Car Number", garagecars.car + 1 );
		if (isGameplay) {
			// The level is loaded by a loadLevelo on this same GameObject.
			GetComponent<loadLevelo>().loado();
		} else {
			deact.SetActive(false);
			act.SetActive(true);

		}
		
	}
}
