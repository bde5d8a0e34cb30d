/*
 * Keeps the camera's far clip plane equal to GlobalSettings.cameraFarDistance, leaving it
 * unchanged while that setting is 0.
 */
using UnityEngine;

public class cameraSettings : MonoBehaviour {
	public Camera cam;
	void Update () {
		if (GlobalSettings.cameraFarDistance != 0) {
			if (cam.farClipPlane != GlobalSettings.cameraFarDistance) {
				cam.farClipPlane = GlobalSettings.cameraFarDistance;
			}
		}
	}
}
