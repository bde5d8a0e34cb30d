using UnityEngine;

/// <summary>
/// A route point: a follower moves on once it is closer than changedist, and drives at percentspeed
/// percent of its top speed on the way here.
/// </summary>
public class Waypoint : MonoBehaviour {

	public float changedist;
	public float percentspeed;
}
