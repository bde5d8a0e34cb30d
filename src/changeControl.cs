/*
 * Every frame, shows tilt or button controls to match GlobalSettings.tiltControls and moves the
 * pedal to pos1 for tilt or pos2 for buttons.
 */
using UnityEngine;

public class changeControl : MonoBehaviour {
	public SelectControl ctrl;
	void Update () {
		change ();
	}
	public void change () {
		if (GlobalSettings.tiltControls) {
			ctrl.buttonsControl.SetActive (false);
			ctrl.tiltControl.SetActive (true);
			ctrl.pedal.position = ctrl.pos1.position;
		} else if (GlobalSettings.tiltControls == false){
			ctrl.buttonsControl.SetActive (true);
			ctrl.tiltControl.SetActive (false);
			ctrl.pedal.position = ctrl.pos2.position;
		}
	}
}
