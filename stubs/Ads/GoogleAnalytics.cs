// Stand-in for the analytics wrapper (outside code): records each event and screen logged; it reaches no network.
using UnityEngine;
using System.Collections.Generic;

public class GoogleAnalytics : MonoBehaviour {

	private static GoogleAnalytics instance;

	// The scene's tracker; one is made when a script asks and there is none.
	public static GoogleAnalytics Instance {
		get {
			if (instance == null)
				instance = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
			return instance;
		}
	}

	// Every call so far, e.g. "LogEvent(Garage Action,Buy car,Car Number,3)" or "LogScreen(Retry Level 4)".
	public List<string> calls = new List<string>();

	void Awake () {
		instance = this;
	}

	public void LogEvent (string category, string action, string label = "", int value = 0) {
		calls.Add("LogEvent(" + category + "," + action + "," + label + "," + value + ")");
	}

	public void LogScreen (string screen) {
		calls.Add("LogScreen(" + screen + ")");
	}
}
