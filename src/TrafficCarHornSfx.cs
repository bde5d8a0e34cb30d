/*
 * Provides one static horn player. Awake stores this object's AudioSource and its clips in static
 * fields. HornPlay then plays a random clip at the effects volume, so it relies on Awake having
 * run first.
 */
using UnityEngine;

public class TrafficCarHornSfx : MonoBehaviour 
{
	public static AudioSource sourc;
	public static AudioClip[] clipo;
	public AudioClip[] clipoShow;
	
	void Awake()
    {
		sourc =GetComponent<AudioSource>();
		clipo = clipoShow;
	}

	public static void HornPlay()
    {
		sourc.volume = GlobalSettings.volumeEffects;
		// The integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
		// picked.
		sourc.PlayOneShot(clipo[Random.Range(0,clipo.Length)]);
    }
	
}
