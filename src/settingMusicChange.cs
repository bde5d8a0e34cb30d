/*
 * Each frame, sets this object's AudioSource volume to the global music volume.
 */
using UnityEngine;

public class settingMusicChange : MonoBehaviour {

	public AudioSource audi;

	void Awake(){
		audi = GetComponent<AudioSource> ();
	}

	void Update () {

			audi.volume = GlobalSettings.volumeMusic;
	
	}
}
