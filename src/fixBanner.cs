/*
 * Hides the AdMob banner while this object is enabled and shows it again when it is disabled.
 */
using UnityEngine;

public class fixBanner : MonoBehaviour {
	void OnEnable()
	{
        AdMob_Manager.Instance.HideBanner(true);
	}

	void OnDisable()
	{
        AdMob_Manager.Instance.ShowBanner(false);
	}
}
