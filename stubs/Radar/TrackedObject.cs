// Stand-in for the radar asset (outside code): marks an object for the radar with the shape and size of its blip.
using UnityEngine;

public class TrackedObject : MonoBehaviour {

	public enum BlipTypes {
		Dot,
		Diamond,
		Square,
		Triangle,
		X
	}

	public BlipTypes BlipType = BlipTypes.Dot;
	public float BlipSize = 1f;
}
