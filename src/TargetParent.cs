/*
 * On Awake, moves this object under Parento and places it at Parento's position plus the
 * world-space offset addpos.
 */
using UnityEngine;

public class TargetParent : MonoBehaviour {

	public Transform Parento;
	public Vector3 addpos;
	// Use this for initialization
	void Awake () {

		transform.parent = Parento;
		transform.position = Parento.position+addpos;
	}
	

}
