/*
 * Resets the main banners when enabled and the backscreen banners when disabled.
 */
using UnityEngine;

public class UpdateBannersOnEnable : MonoBehaviour {
	void OnEnable () {
		IAS_Manager.Instance.ResetMainBanners (-1);
	}

	void OnDisable () {
		IAS_Manager.Instance.ResetBackscreenBanners ();
	}
}
