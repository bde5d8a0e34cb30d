/*
 * Loads the scene with build index i as soon as this object wakes.
 */
using UnityEngine;

public class loadLevel : MonoBehaviour {

	public int i;

	void Awake () {
		Application.LoadLevel (i);
	}
}
