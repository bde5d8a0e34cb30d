/*
 * Publishes this object's first child as the shared loading object that scene loads switch on.
 */
using UnityEngine;

public class loadingObejct : MonoBehaviour {


	void Awake(){
		objectManager.loadingObject = transform.GetChild (0).gameObject;
	}

}
