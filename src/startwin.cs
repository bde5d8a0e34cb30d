/*
 * Registers this object as the parent LevelStart's start window and, on a restart, starts the
 * level at once.
 */
using UnityEngine;

public class startwin : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		transform.parent.GetComponent<LevelStart>().startWindow = this.gameObject;
		if (GameManager.isRestart) {
			transform.parent.GetComponent<LevelStart>().startLevel();
		}
	}
	
}
