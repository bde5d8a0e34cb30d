using UnityEngine;

/// <summary>
/// A mission marker in the world: its trigger (starParentMission) starts mission NumberMission, or
/// the garage when isgarage is set.
/// </summary>
public class MissionObject : MonoBehaviour {

	public loadMission missionLoader;
	public int NumberMission;
	public bool isgarage;

	public void StartMission () {
		missionLoader.StartMission (NumberMission, isgarage);
	}
}
