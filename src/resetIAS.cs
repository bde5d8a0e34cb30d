/*
 * Resets the main IAS banners with -1 whenever this object is disabled.
 */
using UnityEngine;

public class resetIAS : MonoBehaviour {

	void OnDisable(){
		IAS_Manager.Instance.ResetMainBanners (-1);
	}
}
