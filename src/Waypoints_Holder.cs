using UnityEngine;

/// <summary>
/// An ordered route: missions, traffic and the helicopter read its waypoints by index.
/// </summary>
public class Waypoints_Holder : MonoBehaviour {

	public Waypoint[] waypoints;
}
