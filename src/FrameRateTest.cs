using UnityEngine;

public class FrameRateTest : MonoBehaviour {

	public int frame;

	// Update is called once per frame
	void Update () {
		// This is reapplied every frame, so any other code that changes the target frame rate gets
		// overridden.
		Application.targetFrameRate = frame;
	
	}
}
