/*
 * Shows disabl only while no ad is being awaited and the pre-close screen is not open.
 */
using UnityEngine;

public class precloseFix : MonoBehaviour {

	public GameObject disabl;

	void Update () {
	
		if (!PreCloseScreen.isWaitAd) {
			if (PreCloseScreen.isPreclose) {
				disabl.SetActive (false);
			} else {
				disabl.SetActive (true);
			}
		} else {
			disabl.SetActive (false);
		}
	}
}
