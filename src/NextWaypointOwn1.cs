using UnityEngine;

/// <summary>
/// Owner of a route's checkpoints: a checkpoint the player passes (nextWaypoint1) moves TrafficRaceLevelManager on.
/// </summary>
public class NextWaypointOwn1 : MonoBehaviour {

	public TrafficRaceLevelManager raceManager;

	public void nextOne () {
		raceManager.nextWaypoint ();
	}
}
