/*
 * Swaps one UI object for another on activation, resetting banners first and playing a click
 * sound.
 */
using UnityEngine;

public class windowActive : MonoBehaviour
{

	public GameObject deact;
	public GameObject act;

	public actWindow sfx;

	public void activate ()
	{
		IAS_Manager.Instance.ResetMainBanners(-1);
		
		deact.SetActive (false);
		act.SetActive (true);
		sfx.clicksound ();
	}

}
