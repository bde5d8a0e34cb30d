/*
 * Copies the inspector-set mission name into a static field on Awake, so other scripts can read
 * it.
 */
using UnityEngine;

public class globalLevelsManager : MonoBehaviour {

	public static string MissionName;
	public string nameMission;

	void Awake(){
		MissionName = nameMission;

	}
}
