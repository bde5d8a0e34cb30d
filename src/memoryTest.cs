using UnityEngine;

/// <summary>
/// Has empty Start and Update only, so it does nothing at runtime.
/// </summary>
public class memoryTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
