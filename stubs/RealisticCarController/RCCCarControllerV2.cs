// Stand-in for Realistic Car Controller (outside code): the car fields the scripts read and set, and a race reset that puts the car at a pose with no speed.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public bool mobileController = true;
	public int currentGear = 0;
	public int totalGears = 6;
	public float[] gearSpeed;
	public float maxspeed = 220f;
	public float LValue = 1f;
	public float LAccel = 10f;

	// Seconds left before another reset is allowed; counts down to 0 each frame.
	public float resetTime = 0f;
	// What resetTime starts at after ResetCarRace.
	public float resetDelay = 2f;

	void Awake () {
		// Without inspector values the gears share maxspeed evenly, e.g. 6 gears at 220 reach 36.7, 73.3 ... 220.
		if (gearSpeed == null || gearSpeed.Length == 0) {
			gearSpeed = new float[totalGears];
			for (int i = 0; i < totalGears; i++)
				gearSpeed[i] = maxspeed / totalGears * (i + 1);
		}
	}

	void Update () {
		if (resetTime > 0f) {
			resetTime -= Time.deltaTime;
			if (resetTime < 0f)
				resetTime = 0f;
		}
	}

	// Puts the car at the given pose, stops it and starts the reset wait.
	public void ResetCarRace (Transform pose) {
		transform.position = pose.position;
		transform.rotation = pose.rotation;
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null) {
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
		}
		resetTime = resetDelay;
	}
}
