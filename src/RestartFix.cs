/*
 * Clears GameManager.isRestart once, when this object starts.
 */
using UnityEngine;

public class RestartFix : MonoBehaviour {

	void Start () {
		GameManager.isRestart = false;
	}
	

	void Update () {
	
	}
}
