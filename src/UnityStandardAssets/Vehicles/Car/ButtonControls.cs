/*
 * Records whether the on-screen right and left steering buttons are held, through paired press and
 * release methods. On enable it switches AxisEmulate out of tilt mode.
 */
using UnityEngine;

using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Vehicles.Car
{
public class ButtonControls : MonoBehaviour {

		public bool inputR;
		public bool inputL;

		public float steero;
		public float speedSteering;
		public float zeroSpeed;
		public float yy;
		public CarController car;
		public float maxSpeed;

		public CarUserControl userCtrl;

		void OnEnable(){
			AxisEmulate.tiltControl = false;
		}
		
		/// <summary>
		/// Each flag stays set from its press method until its matching release method is called.
		/// </summary>
		public void Rintput(){
			inputR = true;
		}

		public void Rback(){
			inputR = false;
		}

		public void Lintput(){
			inputL = true;
		}
		
		public void Lback(){
			inputL = false;
		}
		void CalculateSteering()
		{
		}
		
		void Update () {
			  
		}
	}
}
