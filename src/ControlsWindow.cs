/*
 * Toggles which control scheme is marked as chosen, button or tilt. Awake reflects the saved
 * setting; each choice swaps the markers, plays a click at effects volume, vibrates if enabled and
 * saves.
 */
using UnityEngine;

public class ControlsWindow : MonoBehaviour {

	public GameObject butEn;
	public GameObject tiltEn;
	public AudioSource source;
	public AudioClip clip;
	public int vibrostrong;

	void Awake () {
		if (GlobalSettings.tiltControls) {
			tiltEn.SetActive (true);
			butEn.SetActive (false);
		} else {
			butEn.SetActive (true);
			tiltEn.SetActive (false);
		}
	}

	public void PlaySound(){
		source.volume = GlobalSettings.volumeEffects;
		source.PlayOneShot (clip);
		// The vibration strength is passed through as vibrostrong.
		if (GlobalSettings.vibro) {
			VibrationManager.Vibrate (vibrostrong);
		}
	}

	public void butEnabl(){
		butEn.SetActive (true);
		tiltEn.SetActive (false);
		PlaySound ();
		GlobalSettings.saveControls (false);
	}

	public void tiltEnabl(){
		tiltEn.SetActive (true);
		butEn.SetActive (false);
		PlaySound ();
		GlobalSettings.saveControls (true);
	}
	
	void Update () {
	
	}
}
