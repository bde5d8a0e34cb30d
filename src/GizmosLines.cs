/*
 * Draws editor lines joining consecutive waypoint markers, adds a closing line from last to first
 * when looping, and can paint each marker in the line color.
 */
using UnityEngine;

public class GizmosLines : MonoBehaviour
{
	public bool showLines;
	public bool colorizeWaypoints;
	public bool loopGizmos;
	public GizmosObj[] waypoints;
	public Color color = Color.magenta;
	

	void OnDrawGizmos()
	{
		if (waypoints.Length > 0 && showLines==true){
		Gizmos.color = color;
		if(loopGizmos==true){
			Gizmos.DrawLine(waypoints[0].gameObject.transform.position, waypoints[waypoints.Length-1].gameObject.transform.position);
		}
		for(int i = 0; i < waypoints.Length-1; i++)
		{
			// A pair with a missing marker is skipped rather than drawn.
			if(waypoints[i] && waypoints[i+1])
				{
				Gizmos.DrawLine(waypoints[i].gameObject.transform.position, waypoints[i+1].gameObject.transform.position);
				if(colorizeWaypoints==true){
					waypoints[i+1].color = color;
				}
			}
		}
			if(colorizeWaypoints==true && waypoints.Length >0){
			waypoints[0].color = color;}
		}
	}
}
