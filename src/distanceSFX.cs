/*
 * Fades a sound by the distance between the player car and obj2, and mutes it while the game is
 * paused.
 */
using UnityEngine;

public class distanceSFX : MonoBehaviour {

	public AudioSource audioSource;
	
	public Transform obj1;
	public Transform obj2;
	
	public float dist;
	public float distancePlay;
	public float baseVolume;
	public float volumo;

	// Use this for initialization
	void Start () {
	
		obj1 = objectManager.PlayerCar;
	}
	
	// Update is called once per frame
	void Update () {
	
		dist = Vector3.Distance(obj1.position,obj2.position);
		
		if (dist < distancePlay) {
		
			// The fade is linear: with distancePlay 50, a distance of 20 gives 1 - 0.4 = 0.6, and
			// this is then scaled by the effects setting and baseVolume.
			volumo = 1 - (dist / distancePlay);		
		
		}
		else 
		{
		
			volumo = 0;
		
		}
		
		if (!PauseMenuOne.Paused) {
		
			audioSource.volume = GlobalSettings.volumeEffects * volumo * baseVolume;
			
		}
		else
		{ 
			
			audioSource.volume = 0;
			
		}
			
	}
}
