using UnityEngine;

/// <summary>
/// Click sound of a window or button: plays its clip once at the effects volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class actWindow : MonoBehaviour {

	public AudioClip clip;

	public void clicksound () {
		AudioSource audi = GetComponent<AudioSource> ();
		audi.volume = GlobalSettings.volumeEffects;
		audi.PlayOneShot (clip);
	}
}
