using UnityEngine;

/// <summary>
/// Owner of a route's checkpoints: a checkpoint the player passes (nextWaypoint2) moves timeRaceLevelManager on.
/// </summary>
public class NextWaypointOwn2 : MonoBehaviour {

	public timeRaceLevelManager raceManager;

	public void nextOne () {
		raceManager.nextWaypoint ();
	}
}
