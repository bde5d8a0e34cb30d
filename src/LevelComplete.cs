/*
 * Runs a mission's completion window. Awake lays out its panels and loads a banner ad, complete
 * records the result, and retry and toWorld reload the mission or load scene 2. Star slots and
 * spawn points use the scene index minus 3, while analytics level numbers use the index minus 2.
 * Update stops time once timscalTime seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class LevelComplete : MonoBehaviour
{
    public bool completedo;
    public Text texto;
    public bool wined;
    public float timscalTime;
    public GameObject PlayerUI;
    public int starso;
	public bool stuntlevel;
    public Transform posStunt;
    public bool istutorial;
    

    void Awake () {
        RectTransform ads = transform.Find("IAS(16:9)").GetComponent<RectTransform>();
        RectTransform display = transform.Find("BorderBackground").GetComponent<RectTransform>();
        RectTransform texts = transform.Find("Conditions").GetComponent<RectTransform>();
		RectTransform Stars = transform.Find ("Stars").GetComponent<RectTransform> ();

        ads.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        ads.anchoredPosition = new Vector2(130, -121);
        display.anchoredPosition = new Vector2(74.5f, -30.5f);
        texts.anchoredPosition = new Vector2(48.5f, 135);
		Stars.anchoredPosition=new Vector2(25,225);
        // Banner size is in density-independent units. On a 1920x1080 screen at density 320 the
        // factor is 2, giving width (960 - 300) / 2 = 330 and height 540.
        int dispWidth = Mathf.RoundToInt((Screen.width / 2f - (150) * (JarLoader.GetDensity() / 160f)) / (JarLoader.GetDensity() / 160f));
        int dispHeight = Mathf.RoundToInt((Screen.height) / (JarLoader.GetDensity() / 160f));

			AdMob_Manager.Instance.LoadBanner(AdSize.SmartBanner, dispWidth, dispHeight, true);
       
        
        

    }

	public void complete(int stars, bool showText, bool isValue, string value){
		// completedo is set before the failure check, so it becomes true even when the mission has
		// already failed.
		completedo = true;
		if(MessangeScreens.failWindow.GetComponent<MissionFailed>().failed==false){
			LevelManager.musicVolume = 0.5f;
			PlayerUI.SetActive(false);
			PauseMenuOne.Paused=true;
			if (!istutorial) {
				// Stars are saved only when they beat the stored best for this level.
				if (stars > GameManager.levelStars[Application.loadedLevel-3]) {
					GameManager.levelStars[Application.loadedLevel-3] = stars;
					GameManager.saveStars();
				}
				if (showText) {
					texto.gameObject.SetActive (true);
					if ( isValue) {
						// The text is replaced by value only when isValue is set; otherwise the
						// existing text is shown.
						texto.text = "" + value;
					}
				} else {
					texto.gameObject.SetActive (false);
				}

				int lvlnmbr = Application.loadedLevel - 2;
				GoogleAnalytics.Instance.LogEvent ("Mission Action", "Level " + lvlnmbr + " Complete", " Stars ", stars);
				starso = stars;
			} else {
				GoogleAnalytics.Instance.LogEvent ("Mission Action", " Tutorial Complete", "", 0);
			}
		}
	}
    public void retry()
    {
        AdMob_Manager.Instance.HideBanner(false);
		int lvlnmbr = Application.loadedLevel - 2;
		GoogleAnalytics.Instance.LogScreen("Retry Level "+lvlnmbr+"" );
        // Counts this retry toward the interstitial shown every third retry.
        GameManager.restartIntersitial();
       
        objectManager.LevelUI.SetActive(false);
        objectManager.messangeWindows.SetActive(false);
        objectManager.loadingObject.SetActive(true);
        GameManager.isRestart = true;
        // Records this mission as the spawn point before reloading the same scene.
        GameManager.spawnPoint = Application.loadedLevel-3;
        GameManager.saveSpawnPoint();
        Application.LoadLevel(Application.loadedLevel);
   }

   public void toWorld()
   {
       AdMob_Manager.Instance.HideBanner(false);
		AdMob_Manager.Instance.ShowInterstitial(true);
       // continueLoad, together with nowPosition and nowRotation, hands the return pose to the
       // next scene.
       GameManager.continueLoad = true;
       // Stunt levels return to a fixed marker instead of the car's final position.
       if (!stuntlevel)
       {
           GameManager.nowPosition = objectManager.PlayerCar.position;
           GameManager.nowRotation = objectManager.PlayerCar.eulerAngles;
       }
       else
       {
           GameManager.nowPosition = posStunt.position;
           GameManager.nowRotation = posStunt.eulerAngles;
       }
       Debug.Log("" + GameManager.nowPosition);

       objectManager.LevelUI.SetActive(false);
       objectManager.messangeWindows.SetActive(false);
       objectManager.loadingObject.SetActive(true);
       GameManager.spawnPoint = Application.loadedLevel-3;
		GameManager.saveSpawnPoint();
		Application.LoadLevel(2);
		}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (wined==false)
        {
            if (timscalTime > 0)
            {
                timscalTime -= Time.deltaTime;

            }
            else
            {
                // Time stops once, after the delay, and wined keeps this from repeating.
                Time.timeScale = 0;

                wined = true;
            }

        }
	
	}
}
