/*
 * Spins this object about its local Z axis, with X and Y forced to zero, at speed degrees per
 * second once a random start delay between 0 and randTime has passed.
 */
using UnityEngine;

public class WindTurbineRotation1 : MonoBehaviour {
	public float speed;
	public float randTime;
	public bool started=false;
	public float tim;
	public float rotat;
	// Use this for initialization
	void Start () {
		tim = Random.Range(0.0f, randTime);

	}
	
	// Update is called once per frame
	void Update () {
		if (tim > 0) {
			tim -= Time.deltaTime;
		} else 
		{
			started = true;
		}
		if (started) {
			Vector3 nw = transform.localEulerAngles;
			nw.z = rotat;
			nw.x = 0;
			nw.y = 0;
			// rotat keeps growing without wrapping; the Transform takes it as an Euler angle each
			// frame.
			rotat += Time.deltaTime*speed;
			transform.localEulerAngles=nw;
		}
	}
}
