using UnityEngine;

/// <summary>
/// Owner of a route's checkpoints: a checkpoint the player passes (nextWaypoint) moves
/// RaceLevelManager on; the finish reports AI cars to raceManager itself.
/// </summary>
public class NextWaypointOwn : MonoBehaviour {

	public RaceLevelManager raceManager;

	public void nextOne () {
		raceManager.nextWaypoint ();
	}
}
