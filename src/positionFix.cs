using UnityEngine;

public class positionFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears the continue flag whenever a scene with this object starts.
		GameManager.continueLoad = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
