// Stand-in for the ad manager (outside code): records each banner and interstitial request; it reaches no network.
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class AdMob_Manager : MonoBehaviour {

	private static AdMob_Manager instance;

	// The scene's manager; one is made when a script asks and there is none.
	public static AdMob_Manager Instance {
		get {
			if (instance == null)
				instance = new GameObject("AdMob_Manager").AddComponent<AdMob_Manager>();
			return instance;
		}
	}

	// Every call so far, e.g. "LoadBanner(300x250,10,50,True)".
	public List<string> calls = new List<string>();

	void Awake () {
		instance = this;
	}

	public void ShowInterstitial (bool useWaitScreen = false) {
		calls.Add("ShowInterstitial(" + useWaitScreen + ")");
	}

	public void LoadBanner (AdSize size, int xPos, int yPos, bool displayImmediately = false) {
		calls.Add("LoadBanner(" + size + "," + xPos + "," + yPos + "," + displayImmediately + ")");
	}

	public void ShowBanner (bool forceShow = false) {
		calls.Add("ShowBanner(" + forceShow + ")");
	}

	public void HideBanner (bool isOverlay = false) {
		calls.Add("HideBanner(" + isOverlay + ")");
	}
}
