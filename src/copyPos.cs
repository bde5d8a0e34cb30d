/*
 * Copies ts's rotation each physics step, or, when rot is set, holds a zero world rotation every
 * frame.
 */
using UnityEngine;

public class copyPos : MonoBehaviour {

	public Transform ts;

	public bool rot;
	// Use this for initialization
	void Start () {
	
	}
	

	void FixedUpdate () {
	
	if (!rot) {
		
	transform.rotation= ts.rotation;	
		
	}
	}
	void Update() {
	
			if (rot) {
		
				transform.eulerAngles = Vector3.zero;
		
			}
	
	
	}
}
