/*
 * Spins the object about its local x axis with spin-up. Speed starts at -100 and grows more
 * negative by 80 degrees per second each second until -400, which takes (400 - 100) / 80 = 3.75 s.
 */
using UnityEngine;

public class CopyRotation : MonoBehaviour {

	public Vector3 rota;
	public float speed;
	public float maxSpeed;
	public float n;

	void Start () {
		speed = -100;
		maxSpeed = -400;
	}

	void Update () {
		if (speed > maxSpeed) {
			speed -= Time.deltaTime * 80;
		} else {
			speed = maxSpeed;
		}

		// The angle applied is the one from before this frame's step, and n keeps growing without
		// wrapping.
		rota.x = n;
		n += Time.deltaTime * speed;
		transform.localEulerAngles = rota;
	}
}
