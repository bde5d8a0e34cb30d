/*
 * Toggles the Headlights object from a UI button, swapping the icon sprite and showing an On or
 * Off label that clears after timAct seconds. At start it clicks itself once if the level's siren
 * or lights flag is set and the object's name matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class headlightsEnabl : MonoBehaviour {

	public Sprite onn;
	public Sprite off;
	public Image img;
	public GameObject Headlights;
	public Text text;
	public float tim;
	public float timAct;
	public bool clicked;
	public actWindow sfx;

	void Start(){

		if (LevelManager.useSiren) {
			if (this.gameObject.name == "SirenUI") {
				Click();
			}
		}
		if (LevelManager.useLights) {
			if (this.gameObject.name == "HeadlightsUI") {
				Click();
			}
		}

	}

	/// <summary>
	/// Turns lit headlights off when this HeadlightsUI is disabled; Click also plays the click
	/// sound.
	/// </summary>
	void OnDisable(){
		if (this.gameObject.name == "HeadlightsUI" && Headlights!=null && Headlights.active) {
			Click ();
		}
	}

	void Update(){
		waitShow ();
	}

	/// <summary>
	/// Once tim reaches zero, clicked drops and the label is blanked on every later frame.
	/// </summary>
	public void waitShow(){
		if (tim > 0f) {
			tim -= Time.deltaTime;
		} else {
			clicked = false;
		}
		if (clicked == false) {
			text.text = "";
		}
	}

	public void Click(){
	
		if (Headlights.active) {
			Headlights.SetActive (false);
			text.text = "Off";
			img.sprite = off;
		} else {
			Headlights.SetActive (true);
			img.sprite = onn;
			text.text = "On";
		}
		tim = timAct;
		clicked = true;

		sfx.clicksound ();

	
	}



}
