using UnityEngine;

/// <summary>
/// Keeps this object (a headlight flare) turned toward cam, which checkfars sets.
/// </summary>
public class LookatFor : MonoBehaviour {

	public Transform cam;

	void Update () {
		if (cam != null)
			transform.LookAt (cam);
	}
}
