/*
 * Records the starting world position and rotation on Awake and restores them each time the object
 * is enabled.
 */
using UnityEngine;

public class returnOnEnable : MonoBehaviour {

	public Vector3 pos;
	public Vector3 rot;

	void Awake(){
		pos = transform.position;
		rot = transform.eulerAngles;
	}

	void OnEnable(){
		transform.position = pos;
		transform.eulerAngles = rot;
	}
}
