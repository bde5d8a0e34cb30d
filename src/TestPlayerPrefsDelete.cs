using UnityEngine;

public class TestPlayerPrefsDelete : MonoBehaviour {

	public bool deleteAll;

	// Use this for initialization
	void Awake () {
		// Wipes every saved pref, including the spawn point, on each load.
		if (deleteAll) {
			PlayerPrefs.DeleteAll();
		}
		}
	
	// Update is called once per frame
	void Update () {
	
		}
}
