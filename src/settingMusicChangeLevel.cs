/*
 * Each frame, scales the global music volume by the level's music volume: 0.8 × 0.5 gives 0.4.
 */
using UnityEngine;

public class settingMusicChangeLevel : MonoBehaviour {

	public AudioSource audi;

	void Awake(){
		audi = GetComponent<AudioSource> ();
	}

	void Update () {

		audi.volume = GlobalSettings.volumeMusic*LevelManager.musicVolume;


	}
}
