/*
 * Respawns the player car in a race level at the waypoint before its current target, facing that
 * target. Awake registers this instance with objectManager and marks the level as a race. Update
 * stores the car's first known pose in startPoint, which Respawno uses when the car is still
 * heading for the first waypoint on its first lap.
 */
using UnityEngine;

public class respOnWay : MonoBehaviour {

    public RaceLevelManager levelManager;
    public Waypoints_Holder wayhold;
    public Transform curWay;
    public Transform startPoint;
    public bool seto;

    void Awake(){
        wayhold = levelManager.holderWaypoints;
        objectManager.raceRespawn = this;
        objectManager.IsRaceLevelo = true;
	}

	void Start () {

    }

    public void Respawno()
    {
        // The call does nothing unless the car's resetTime is zero or less.
        if(objectManager.PlayerCar.GetComponent<RCCCarControllerV2>().resetTime <= 0f)
        {
            // On waypoint 0 past lap 1 the previous waypoint wraps to the last one in the array;
            // on lap 1 the car goes back to the start pose.
            if (levelManager.nWay == 0)
            {
                if (levelManager.PlayerLap > 1f)
                {
                    curWay.position = wayhold.waypoints[wayhold.waypoints.Length - 1].transform.position;
                    curWay.LookAt(wayhold.waypoints[levelManager.nWay].transform);
                    // Keeps only the yaw, so the car stays level even if the two waypoints differ
                    // in height.
                    curWay.eulerAngles = new Vector3(0, curWay.eulerAngles.y, 0);
                }
                else
                {
                    curWay.position = startPoint.position;
                    curWay.rotation = startPoint.rotation;
                }
            }
            else
            {
                // For example, nWay 3 places the car at waypoint 2, facing waypoint 3.
                curWay.position = wayhold.waypoints[levelManager.nWay - 1].transform.position;
                curWay.LookAt(wayhold.waypoints[levelManager.nWay].transform);
                curWay.eulerAngles = new Vector3(0, curWay.eulerAngles.y, 0);
            }
            // curWay only carries the computed pose; the car controller performs the reset from
            // it.
            objectManager.PlayerCar.GetComponent<RCCCarControllerV2>().ResetCarRace(curWay);
        }
    }
    void Update()
    {
        // seto ensures the start pose is captured only once, on the first frame the car exists.
        if(objectManager.PlayerCar != null && !seto)
        {
            startPoint.position = objectManager.PlayerCar.position;
            startPoint.rotation = objectManager.PlayerCar.rotation;
            seto = true;
        }
    }
}
