using UnityEngine;

/// <summary>
/// Owner of a route's checkpoints: a checkpoint the player passes (nextWaypoint3) moves EscapeLevelManager on.
/// </summary>
public class NextWaypointOwn3 : MonoBehaviour {

	public EscapeLevelManager raceManager;

	public void nextOne () {
		raceManager.nextWaypoint ();
	}
}
