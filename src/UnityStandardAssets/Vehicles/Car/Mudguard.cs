/*
 * Each frame, turns the object about its local Y axis by the car's current steer angle, on top of
 * the local rotation recorded at Start.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


namespace UnityStandardAssets.Vehicles.Car
{
    public class Mudguard : MonoBehaviour
    {
        private Quaternion m_OriginalRotation;
		public CarController carController;

        private void Start()
		{
            m_OriginalRotation = transform.localRotation;
        }

		// Update is called once per frame
		private void Update()
		{
			transform.localRotation = m_OriginalRotation * Quaternion.Euler(0,carController.CurrentSteerAngle,0);
		}



    }
}
