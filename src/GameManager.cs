/*
 * Holds game-wide state in static fields and moves it to and from PlayerPrefs. Awake copies
 * inspector flags into statics, sizes the star and car arrays, then loads saves, so the arrays and
 * homeSpawno are set before loadSaves reads them. Each save method writes one group of keys.
 * saveStars also recomputes the star balance that loadSaves computes at start.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static float OpenWorldTime;
    public static int PlayerCar;
    public static int spawnPoint;
    public static bool continueLoad;
    public static Vector3 nowPosition;
    public static Vector3 nowRotation;
    public static int LoadWindow;
    public static int[] levelStars;
    public static int spentStars;
    public static int HaveStars;
    public static bool[] advertShowOnLevel;
    public static int countStars;
    public static int[] openedCars;
    public static bool isRestart;
    public static bool condition;
    public static float variable1;
    public static float variable2;
    public bool deleteAll;
    public static int curRetry;
	public bool homeSpawn;
    public static bool homeSpawno;
	public static bool savedTrack;
	public static float timeTrack;
	public static float waitNow;
	public static bool oncedChange;
	public static bool isPlaying;
	public static int nBackground;

	public static bool KeyboardTest;
	public bool keyboardTest;
    public static bool ALLOPEN;
    public bool allOpen;
	public static bool FirstTutorialWindowShowed;

    void Awake()
    {
        
		// A timeout of -1 is the never-sleep setting, which keeps the screen on.
		Screen.sleepTimeout = -1;
        ALLOPEN = allOpen;
		KeyboardTest = keyboardTest;
        homeSpawno = homeSpawn;
        // Wiping before loadSaves means the load below finds no keys and keeps the defaults.
        if (deleteAll)
        {
            PlayerPrefs.DeleteAll();
        }

        levelStars = new int[20];
        openedCars = new int[5];
        loadSaves();

        OpenWorldTime = 11.5f;

        advertShowOnLevel = new bool[20];


    }

    /// <summary>
    /// Shows an interstitial on every third call: curRetry goes 0, 1, 2, then resets to 0 with the
    /// ad. The banners are reset on every call.
    /// </summary>
    public static void restartIntersitial()
    {
        if (curRetry < 2)
        {
            curRetry += 1;

        }
        else
        {
            curRetry = 0;
            AdMob_Manager.Instance.ShowInterstitial(true);

        }
        IAS_Manager.Instance.ResetMainBanners(-1);
        IAS_Manager.Instance.ResetBackscreenBanners();
    }


    public static void calculateStars()
    {
        int summ = 0;
        for (int i = 0; i < levelStars.Length; i++)
        {
            summ += levelStars[i];

        }
        countStars = summ;

    }

    public static void saveSpawnPoint()
    {
        PlayerPrefs.SetInt("SpawnPoint", spawnPoint);
    }

    /// <summary>
    /// Writes one key per level, from levelStars0 up, then spentStars, and refreshes HaveStars as
    /// total earned minus spent.
    /// </summary>
    public static void saveStars()
    {
        for (int i = 0; i < levelStars.Length; i++)
        {
            PlayerPrefs.SetInt("levelStars" + i, levelStars[i]);

        }
        PlayerPrefs.SetInt("spentStars", spentStars);
        calculateStars();
        HaveStars = countStars - spentStars;
    }

    public static void saveCars()
    {
        for (int i = 0; i < openedCars.Length; i++)
        {
            PlayerPrefs.SetInt("openedCars" + i, openedCars[i]);

        }

    }

    public static void savePlayerCar()
    {
        PlayerPrefs.SetInt("playerCar", PlayerCar);
    }

    public static void loadSaves()
    {
		if (PlayerPrefs.HasKey ("tutorialComplete")) {
			FirstTutorialWindowShowed = true;
		}
        // The first level key is the marker that stars were ever saved. Without it, stars, spent
        // stars and the spawn point keep their defaults.
        if (PlayerPrefs.HasKey("levelStars0"))
        {

            for (int i = 0; i < levelStars.Length; i++)
            {
                levelStars[i] = PlayerPrefs.GetInt("levelStars" + i);
                calculateStars();

            }


            if (PlayerPrefs.HasKey("spentStars"))
            {
                spentStars = PlayerPrefs.GetInt("spentStars");
            }
            // HaveStars is earned minus spent: 12 earned and 5 spent leave 7.
            HaveStars = countStars - spentStars;

           if(!homeSpawno){
            if (PlayerPrefs.HasKey("SpawnPoint"))
            {
                spawnPoint = PlayerPrefs.GetInt("SpawnPoint");
            }
           }
           else{
            // With home spawn set, the saved spawn point is ignored and 21 is used instead.
            spawnPoint = 21;
          
           }
           
        }
        if (PlayerPrefs.HasKey("openedCars0"))
        {


            for (int i = 0; i < openedCars.Length; i++)
            {
                openedCars[i] = PlayerPrefs.GetInt("openedCars" + i);

            }

        }
        if (PlayerPrefs.HasKey("playerCar"))
        {
            PlayerCar = PlayerPrefs.GetInt("playerCar");
        }
    }
}
