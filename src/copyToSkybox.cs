using UnityEngine;

/// <summary>
/// Empty behaviour; it has no effect at runtime.
/// </summary>
public class copyToSkybox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
