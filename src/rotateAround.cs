using UnityEngine;

public class rotateAround : MonoBehaviour {

	public Transform target;
	public float speed;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Orbits around the target's position about world up at speed degrees per second.
		transform.RotateAround (target.position, Vector3.up, speed * Time.deltaTime);
	}
}
