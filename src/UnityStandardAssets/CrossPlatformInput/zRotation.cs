/*
 * Tilts this object around its local z axis in proportion to the horizontal input axis, easing
 * toward the target angle with SmoothDamp. Two tuning sets exist, and the one used depends on
 * whether the tilt object is active.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.CrossPlatformInput {
	public class zRotation : MonoBehaviour 
	{

		public float zAngle;

		public float angle;
		public float maxAngle;
		public float maxAngleAccel;

		public float SmoothSpeed;
		public float SmoothAccel;
		public float refo;


		public bool accel;

		public GameObject tilt;
	
		// Use this for initialization
		void Start () 
		{
			
		}
		
		// Update is called once per frame
		void Update () 
		{
			
			zAngle = CrossPlatformInputManager.GetAxis ("Horizontal");
			rotatCamera ();
			// accel is read after rotatCamera, so a change to tilt's active state takes effect on
			// the next frame.
			accel = tilt.active;

		}

		void rotatCamera ()
		{
			if (!accel) {
				// The target is the negated input times the limit. For example, input 0.5 and
				// maxAngle 10 give -5 degrees.
				angle = Mathf.SmoothDamp (angle, -zAngle * maxAngle, ref refo, SmoothSpeed);
				Vector3 v = transform.localEulerAngles;
				v.z = angle;
				transform.localEulerAngles = v;
			} else {
				angle = Mathf.SmoothDamp (angle, -zAngle * maxAngleAccel, ref refo, SmoothAccel);
				Vector3 v = transform.localEulerAngles;
				v.z = angle;
				transform.localEulerAngles = v;
			}
		}
	}
}
