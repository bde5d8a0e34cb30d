// Stand-in for the radar asset (outside code): the radar's range and blip speed, which the player's radar script reads and sets.
using UnityEngine;

public class RadarController : MonoBehaviour {
	// Metres the radar reaches.
	public float RadarRange = 100f;
	// How fast the blips pulse.
	public float RadarSpeed = 1f;
}
