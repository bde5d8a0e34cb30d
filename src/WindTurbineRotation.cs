/*
 * Spins this object about its local X axis at speed degrees per second, but only after a random
 * delay between 0 and randTime.
 */
using UnityEngine;

public class WindTurbineRotation : MonoBehaviour {
	public float speed;
	public float randTime;
	public bool started=false;
	public float tim;
	public float rotat;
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
			nw.x = rotat;
			nw.y = 0;
			nw.z = 0;
			// rotat is stepped after it is copied, so each frame shows the previous frame's angle.
			rotat += Time.deltaTime*speed;
			transform.localEulerAngles=nw;
		}
	}
}
