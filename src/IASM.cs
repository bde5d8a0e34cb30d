using UnityEngine;

public class IASM : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Runs in Awake, so banners reset before any Start method.
		IAS_Manager.Instance.ResetMainBanners (-1);

	
	}
}
