using UnityEngine;

/// <summary>
/// The holder of a level's message windows; registers itself and its fail and complete windows,
/// so the level scripts reach them through the statics.
/// </summary>
public class MessangeScreens : MonoBehaviour {

	public static GameObject failWindow;
	public static GameObject completeWindow;
	public GameObject failWindowM;
	public GameObject completeWindowM;

	void Awake () {
		objectManager.messangeWindows = gameObject;
		failWindow = failWindowM;
		completeWindow = completeWindowM;
	}
}
