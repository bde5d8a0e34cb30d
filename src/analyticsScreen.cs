/*
 * Logs screeno as a screen view to Google Analytics whenever this object is enabled.
 */
using UnityEngine;

public class analyticsScreen : MonoBehaviour {
	public string screeno;
	void OnEnable () {
		GoogleAnalytics.Instance.LogScreen (screeno);
	}
}
