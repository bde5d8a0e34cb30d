using UnityEngine;

public class flaresObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Registers this object as the shared headlight flare on Start.
		objectManager.HeadlightsFlare = gameObject;

	}
}
