/*
 * Eases in the "Horizontal" axis: while it reads nonzero, a press factor grows each frame and caps
 * at 1, scaling the axis into the static Horizontal that Update mirrors to ShowHorizontal.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class AxisEmulate: MonoBehaviour {

        public static float Horizontal;

        /// <summary>
        /// When true, Horizontal keeps its last value.
        /// </summary>
        public static bool tiltControl;

        public float ShowHorizontal;
        public float SmoothSpeed;
        public float MaxSpeed;
        public float PressTime;
        public float speddAdd;

        private float yangl;

        private void Start() {

        }

        private void Update() {
            calculateHorizontal();
            ShowHorizontal = Horizontal;
        }

        void calculateHorizontal() {
            if (!tiltControl)
            {
                var x = CrossPlatformInputManager.GetAxis("Horizontal");
                if (x != 0)
                {
                    if (PressTime < 1)
                    {
                        // With speddAdd 2 at 60 fps, the factor reaches 1 in about half a second;
                        // a step may pass 1 for one frame.
                        PressTime += Time.deltaTime * speddAdd;
                    }
                    else
                    {
                        PressTime = 1;
                    }
                }
                else
                {
                    // Releasing restarts the ramp from zero.
                    PressTime = 0;
                }
                Horizontal = PressTime * x;
            }
        }
    }
}
