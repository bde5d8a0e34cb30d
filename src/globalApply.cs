/*
 * Applies the global graphics settings, then plays the click sound through sfx.
 */
using UnityEngine;

public class globalApply : MonoBehaviour {

	public actWindow sfx;

	public void Apply(){

		GlobalSettings.ApplyGraphics ();
		sfx.clicksound ();

	}
}
