using UnityEngine;

/// <summary>
/// Background music: plays a random track from a random moment, and the next one when it ends.
/// A track and moment kept by SaveTrackMoment are resumed once by the next scene's manager.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManagerRandomTime : MonoBehaviour {

	public AudioSource audi;
	public AudioClip[] tracks;

	void Awake () {
		audi = GetComponent<AudioSource> ();
	}

	void Start () {
		if (GameManager.savedTrack) {
			GameManager.savedTrack = false;
			audi.clip = tracks [GameManager.nBackground];
			audi.Play ();
			audi.time = GameManager.timeTrack;
		} else
			playRandom ();
	}

	void Update () {
		if (!audi.isPlaying)
			playRandom ();
	}

	void playRandom () {
		GameManager.nBackground = Random.Range (0, tracks.Length);
		audi.clip = tracks [GameManager.nBackground];
		audi.Play ();
		audi.time = Random.Range (0f, audi.clip.length);
	}

	// nBackground already holds the playing track.
	public void SaveTrackMoment () {
		GameManager.timeTrack = audi.time;
		GameManager.savedTrack = true;
	}
}
