/*
 * Returns an AI car to its recorded start pose and waypoint index every time it is disabled or
 * enabled. It also attaches or detaches a targetFix transform.
 */
using UnityEngine;

public class EnablePositionRotation : MonoBehaviour {

	public Vector3 startpos;
	public Vector3 starrot;
	public int StartWaypoint;
	public Transform targetFix;

	void Awake () {
		startpos = transform.position; 
		starrot = transform.eulerAngles;
	}

	void Start () {
		// OnEnable runs before Start on the first activation, so at that point StartWaypoint still
		// holds its serialized value.
		StartWaypoint = GetComponent<UnityStandardAssets.Vehicles.Car.Ai_LightoCar> ().lastOne;
	}


	/// <summary>
	/// Puts targetFix under this object's parent and uses the recorded pose values as its local
	/// values.
	/// </summary>
	public void changeParentDisbl(){
		if (targetFix != null) {
			targetFix.parent = transform.parent;
			targetFix.localPosition = startpos;
			targetFix.localEulerAngles = starrot;
		}
	}

	/// <summary>
	/// Attaches targetFix to this object at zero local offset and rotation, so it follows the car.
	/// </summary>
	public void changeParenetEnbl(){
			if (targetFix != null) {
				targetFix.parent = transform;
				targetFix.localPosition = Vector3.zero;
				targetFix.localEulerAngles = Vector3.zero;
			}
	}

	void OnDisable () {
		transform.position = startpos;
		transform.eulerAngles = starrot;
		GetComponent<UnityStandardAssets.Vehicles.Car.Ai_LightoCar> ().currenti = StartWaypoint;
	}

	void OnEnable () {
		changeParenetEnbl ();
		transform.position = startpos;
		transform.eulerAngles = starrot;
		GetComponent<UnityStandardAssets.Vehicles.Car.Ai_LightoCar> ().currenti = StartWaypoint;
	}
}
