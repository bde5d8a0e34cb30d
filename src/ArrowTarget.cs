/*
 * Turns a UI arrow to point at a target relative to the active camera. A helper object kept at the
 * active camera's position looks at the target, and its local yaw becomes the arrow's Z rotation.
 */
using UnityEngine;

public class ArrowTarget : MonoBehaviour {

	public RectTransform rect;
	public Transform target;
	public Transform camTarget;
	public CameraSwitch camSwitch;
	public Transform[] cams;
	public int cam;

	/// <summary>
	/// Moves the helper under the camera that CameraSwitch now reports, and snaps it to that
	/// camera's position.
	/// </summary>
	void checkCurrentCam(){
		cam = camSwitch.m_CurrentActiveObject;
		if (camTarget.parent != cams [cam]) {
			camTarget.parent = cams [cam];
			camTarget.position = camTarget.parent.position;
		}
	}

	void Start () {
		camSwitch = objectManager.camSwitch;
		cams = new Transform[3];
		cams [0] = camSwitch.cams [0].transform;
		cams [1] = camSwitch.cams [1].transform;
		cams [2] = camSwitch.cams [2].transform;
		// The helper object is created at run time; cams must already hold three cameras here.
		camTarget = new GameObject ("camTarget").transform;
		camTarget.parent = cams [cam];
		camTarget.position = camTarget.parent.position;
	}

	void Update () {
		checkCurrentCam ();
		camTarget.LookAt (target);
		// Example: a target straight ahead gives yaw 0 and Z 90; one 90° to the right gives yaw 90
		// and Z 0.
		rect.eulerAngles = new Vector3 (0, 0, 90 + -camTarget.localEulerAngles.y);
	}
}
