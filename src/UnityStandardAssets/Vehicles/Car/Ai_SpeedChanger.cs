/*
 * Steps through a Waypoints_Holder route by distance alone and sets the CarController's top speed
 * to each current waypoint's percentage of the speed read in Awake. The route loops back to the
 * first waypoint after the last. An editor gizmo line to the current waypoint can be drawn.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class Ai_SpeedChanger : MonoBehaviour
    {

        public CarController aiCar;
        public float maximumSpeed;
        public float percentspeed;
        public float speedChange;


        public bool DrawGizmos;
        public Color colorGizmos;

        public Waypoints_Holder wayhold;


        public Transform currentw;
        public int currenti;
        public float changedist;
        public float dist;

        void Awake()
        {

        	
            maximumSpeed = aiCar.m_Topspeed;

        }

        void Update()
        {

            currentw = wayhold.waypoints[currenti].transform;
            dist = Vector3.Distance(transform.position, currentw.position);
            changedist = wayhold.waypoints[currenti].changedist;
            percentspeed = wayhold.waypoints[currenti].percentspeed;

            // Example: a cached top speed of 120 and percentspeed 50 give 60.
            aiCar.m_Topspeed = (maximumSpeed * percentspeed) / 100;


            // changedist is read from the current waypoint each frame, so every waypoint sets its
            // own switch radius.
            if (dist < changedist)
            {
                if (currenti == wayhold.waypoints.Length - 1)
                {
                    currenti = 0;
                }
                else
                {
                    currenti++;
                }
            }
        }

        void OnDrawGizmos()
        {
            Gizmos.color = colorGizmos;

            if (DrawGizmos && currentw != null)
            {
                Gizmos.DrawLine(transform.position, currentw.position);
            }

        }

    }
}
