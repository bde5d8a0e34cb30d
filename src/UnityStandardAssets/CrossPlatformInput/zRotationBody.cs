/*
 * Rolls this object on its local z axis with steering, but only while the car's Rigidbody moves
 * faster than minSpeed. The input is snapped to -1, 0 or 1, and the angle is eased with
 * SmoothDamp.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.CrossPlatformInput {
	public class zRotationBody : MonoBehaviour 
	{
		
		public float zAngle;
		
		public float angle;
		public float maxAngle;

		
		public float SmoothSpeed;

		public float refo;


		public Rigidbody car;

		public float minSpeed;
		
		// Use this for initialization
		void Start () 
		{
			
		}
		
		// Update is called once per frame
		void Update () 
		{

			if (car.velocity.magnitude > minSpeed) {

				float zA = CrossPlatformInputManager.GetAxis ("Horizontal");
	
				// Dead zone of 0.25: input 0.6 gives 1 and -0.1 gives 0. Exactly ±0.25 leaves
				// zAngle unchanged.
				if (zA > 0.25f) {
					zAngle = 1f;
				}
			
				if (zA < -0.25f) {
					zAngle = -1f;
				}
			
				if (zA > -0.25f & zA < 0.25f) {
					zAngle = 0f;
				}

			} else {
				zAngle = 0f;
			}

			rotatCamera ();
			
		}
		
		void rotatCamera ()
		{

			angle = Mathf.SmoothDamp (angle, -zAngle * maxAngle, ref refo, SmoothSpeed);
			Vector3 v = transform.localEulerAngles;
			v.z = angle;
			transform.localEulerAngles = v;

		}
	}
}
