/*
 * A HitBox entering this waypoint, when it is tagged wayOn, calls nextOne on the NextWaypointOwn3
 * found on the parent or grandparent.
 */
using UnityEngine;

public class nextWaypoint3 : MonoBehaviour {

	public bool isFinish;

	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == "HitBox")
			if (this.gameObject.tag == "wayOn") {
				if (transform.parent.GetComponent<NextWaypointOwn3>()) {
					transform.parent.GetComponent<NextWaypointOwn3> ().nextOne ();
				} else {
					transform.parent.parent.GetComponent<NextWaypointOwn3> ().nextOne ();
				}

			}
	}
}
