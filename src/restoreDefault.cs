/*
 * Restores the default settings through settings, then plays a click.
 */
using UnityEngine;

public class restoreDefault : MonoBehaviour {

	public actWindow sfx;
	public GlobalSettings settings;

	public void Apply(){
		
		settings.restoreDefault ();
		sfx.clicksound ();

	}
}
