/*
 * Keeps this object on a wheel each physics step. Rotation is always copied, and unless
 * onlyRotatinon is set, position takes the anchor's x and z with the wheel's y, plus addpos.
 */
using UnityEngine;

public class fastCopyWheel : MonoBehaviour {

	public bool onlyRotatinon;

	public Transform wheel;


	public Vector3 addpos;

	
	
	public Transform startobj;
	// Use this for initialization
	void Awake () {
	if (!onlyRotatinon) {
		// The anchor is made once, as a sibling at the starting position, so later moves keep the
		// original x and z.
		startobj = new GameObject("sPos" + gameObject.name).transform;

		startobj.parent = transform.parent;
		startobj.position = transform.position;
		
	}
	}

	
	void CopyPos() {
	
		// startobj exists only when onlyRotatinon is false, which is why position use is guarded.
		if (!onlyRotatinon) {
		transform.position = new Vector3 (startobj.position.x, wheel.position.y,startobj.position.z) + addpos;
		}
		
		transform.rotation = wheel.rotation;
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	void FixedUpdate() {
	
		CopyPos();
	
	}
	
} 
