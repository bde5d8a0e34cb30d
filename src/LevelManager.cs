/*
 * Resets the scene-wide music volume to full and copies the siren and light flags from inspector
 * values on each Awake.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public bool useSirenOnStart;
    public static bool useSiren;

    public bool useLightsOnStart;
    public static bool useLights;
	public static float musicVolume;

	void Awake () {
		musicVolume = 1;
        useSiren = useSirenOnStart;
        useLights = useLightsOnStart;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
