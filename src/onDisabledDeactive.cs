/*
 * Keeps a reference to the shared headlight flare and switches the flare off when this object is
 * disabled.
 */
using UnityEngine;

public class onDisabledDeactive : MonoBehaviour {

	public GameObject deact;
	void Update(){
		if (objectManager.HeadlightsFlare != null) {
			deact = objectManager.HeadlightsFlare;
		}
	}

	void OnDisable(){
		if (deact != null) {
			deact.SetActive (false);
		}
	}
}
