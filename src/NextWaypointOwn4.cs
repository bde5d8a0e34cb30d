using UnityEngine;

/// <summary>
/// Owner of a route's checkpoints: a checkpoint the player passes (nextWaypoint4) moves stuntmanLevelManager on.
/// </summary>
public class NextWaypointOwn4 : MonoBehaviour {

	public stuntmanLevelManager raceManager;

	public void nextOne () {
		raceManager.nextWaypoint ();
	}
}
