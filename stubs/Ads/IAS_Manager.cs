// Stand-in for the cross-promotion banner manager (outside code): records each banner reset; it reaches no network.
using UnityEngine;
using System.Collections.Generic;

public class IAS_Manager : MonoBehaviour {

	private static IAS_Manager instance;

	// The scene's manager; one is made when a script asks and there is none.
	public static IAS_Manager Instance {
		get {
			if (instance == null)
				instance = new GameObject("IAS_Manager").AddComponent<IAS_Manager>();
			return instance;
		}
	}

	// Every call so far, e.g. "ResetMainBanners(-1)".
	public List<string> calls = new List<string>();

	void Awake () {
		instance = this;
	}

	public void ResetMainBanners (int index) {
		calls.Add("ResetMainBanners(" + index + ")");
	}

	public void ResetBackscreenBanners () {
		calls.Add("ResetBackscreenBanners()");
	}
}
