/*
 * Holds references for traffic cars, a waypoint circuit, ways and spawn flags, but its Start and
 * Update are empty, so it does nothing at run time.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class TrafficCarsManager : MonoBehaviour {

    public GameObject TrafficCar;
    public WaypointCircuit waypoints;
    public GameObject[] cars;
    public GameObject[] ways;
    public bool[] spawnPoint;
    public int waysCount;
    public int carsCount;

    void Start () {

    }

    void Update () {

    }


}
