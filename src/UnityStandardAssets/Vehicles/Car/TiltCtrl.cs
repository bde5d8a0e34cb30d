/*
 * Turns on tilt steering by setting the static AxisEmulate.tiltControl flag each time it is
 * enabled. Nothing here turns the flag back off.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Vehicles.Car
{
    public class TiltCtrl : MonoBehaviour
    {
        public CarUserControl userCtrl;
     
        private void OnEnable()
        {
            AxisEmulate.tiltControl = true;
        }

              private void Update()
        {
           
        }


    }
}
