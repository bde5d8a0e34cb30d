/*
 * Runs a fuel cycle for the player car. Fuel drains only while the car moves faster than speedGo.
 * An empty tank shows a need-refuel prompt for waitRefuel seconds, then the game pauses and a
 * refuel window counts down refuelMax seconds while showing an ad banner. Resume refills the tank,
 * restores the saved velocity and unpauses. Update runs the three stages in order each frame, and
 * each stage does nothing while RespawnManager.isDrownded is set.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class refuelManager: MonoBehaviour {

	public GameObject PlayObjcts;
	public GameObject PlayUI;

	public Rigidbody PlayerCar;
	public float speedGo;


	public RectTransform fuelRect;
	public bool fuelGo;
	public float fuelMax;
	/// <summary>
	/// Static, so the remaining fuel is shared by every instance and outlives this object.
	/// </summary>
	public static  float fuelNow;//текущее топливо

	public bool PlayerMove;

	/// <summary>
	/// Bar offset when empty: the fuel bar's x runs from -100 (empty) up to 0 (full).
	/// </summary>
	private int mns = -100;
	//Wait ended refuel
	[Space(50)]
	public bool refuelingWait;
	public GameObject NeedRefuel;
	public float waitRefuel;
	public float waitRefuelNow;
	//ENd Wait ended refuel

	//Refuel begin
	[Space(50)]
	public bool refueling;
	public GameObject RefuelWindow;
	public RectTransform refuelRect;
	public float refuelMax;
	public float refuelNow;
	//Refuel end
	[Space(15)]
	public GameObject refueltext;
	public GameObject resumeButton;

	public actWindow sfx;

    public Vector3 saveVelocity;
    public bool showedBanner;

	void Start () {
		// A fuelNow of zero is refilled to fuelMax; any other value already in the static field is
		// kept.
		if (fuelNow == 0f)
		{
			fuelNow = fuelMax;
		}
		// Example: with fuelMax 60 and fuelNow 30, x = -100 + 100/2 = -50, so the bar is half
		// full.
		fuelRect.localPosition = new Vector3 (mns + (100f / (fuelMax / fuelNow)), fuelRect.localPosition.y, fuelRect.localPosition.z);
		PlayerCar = objectManager.PlayerCar.GetComponent<Rigidbody>();
	}

	public void fuelMinusing(){

		if (!RespawnManager.isDrownded) {
			if (fuelGo == true) {//игра идет
				if (PlayerMove == true) {
					if (fuelNow > 0f) {
						// Fuel is counted in seconds of driving: one unit drains per second of
						// movement.
						fuelNow -= Time.deltaTime;//уменьшаем топливо
						fuelRect.localPosition = new Vector3 (mns + (100f / (fuelMax / fuelNow)), fuelRect.localPosition.y, fuelRect.localPosition.z); //вставляем текущую выполненность на индикатор
					} else {//закончилось
						fuelNow = 0f;
						fuelGo = false; //пауза
						PlayUI.SetActive (false);
						NeedRefuel.SetActive (true);//меняем интерфейс
						refuelingWait = true;//запускаем ожидание перезарядки
						waitRefuelNow = waitRefuel;//ждать
					}
				}
			}
		}
	}

	public void refuelWaiting(){
		
		if (!RespawnManager.isDrownded) {
			if (refuelingWait == true) {//ждать перезарядки
				if (waitRefuelNow > 0f) {
					waitRefuelNow -= Time.deltaTime; //ждем
				} else {
					// The velocity is saved before the play objects are deactivated, so Resume can
					// put it back.
					saveVelocity = PlayerCar.velocity;
                    waitRefuelNow = 0f;
                    PauseMenuOne.Paused = true;
					PlayObjcts.SetActive (false);
					NeedRefuel.SetActive (false);//меняем интерфейс
					RefuelWindow.SetActive (true);//экран перезарядки
					refuelingWait = false;
					refuelNow = refuelMax; //перезаряжаем сколько надо
					refueling = true;//начинаем перезарядку
				}
			}
		}
	}

    public void showBanner()
    {
        // showedBanner loads the banner once per refuel; it is reset when the refuel countdown
        // ends.
        if (!showedBanner)
        {
            // density/160 converts pixels to dp, so wid is half the screen width in dp minus 150,
            // which centres a 300-wide medium rectangle. Example: width 1080 and density 480 give
            // (540 - 450)/3 = 30, and hei = round(50/3) = 17.
            int wid = Mathf.RoundToInt((Screen.width / 2f - 150f * (JarLoader.GetDensity() / 160f)) / (JarLoader.GetDensity() / 160f));
            int hei = Mathf.RoundToInt(50f / (JarLoader.GetDensity() / 160f));


            AdMob_Manager.Instance.LoadBanner(AdSize.MediumRectangle, wid, hei, true);
            showedBanner = true;
        }
    }

	public void refuelingCurrent(){
		if (!RespawnManager.isDrownded) {
			if (refueling == true) {//перезаряжается
				if (refuelNow > 0f) {

                    showBanner();

					refuelNow -= Time.deltaTime;//уменьшаем иремя перезарядки
					// The refuel bar starts at -100 when refuelNow equals refuelMax and slides
					// toward 0; halfway, it sits at -50.
					refuelRect.localPosition = new Vector3 (mns * (refuelNow / refuelMax), refuelRect.localPosition.y, refuelRect.localPosition.z); //вставляем текущую выполненность на индикатор
				} else {//закончилось
					refuelNow = 0f;
					refueltext.SetActive (false);
					resumeButton.SetActive (true);
					refueling = false;//стоп перезарядка
                    showedBanner = false;
				}
			}
		}
	}

	public void Resume(){
        AdMob_Manager.Instance.HideBanner(false);
		fuelNow = fuelMax;
		RefuelWindow.SetActive (false);
		PlayUI.SetActive (true);
		fuelGo = true;
		refueltext.SetActive (true);
		resumeButton.SetActive (false);
		sfx.clicksound ();

		PauseMenuOne.Paused=false;
		PlayObjcts.SetActive(true);
        // Restores the speed the car had when the game paused for refuelling.
        PlayerCar.velocity = saveVelocity;

        AdMob_Manager.Instance.ShowInterstitial(true);
        IAS_Manager.Instance.ResetMainBanners(-1);
    }

	void Update () {
		fuelMinusing ();
		refuelWaiting ();
		refuelingCurrent ();
		// PlayerMove is updated after the stages run, so fuelMinusing uses the previous frame's
		// movement.
		if (PlayerCar.velocity.magnitude > speedGo) {
			PlayerMove = true;
		} else {
			PlayerMove = false;
		}
	}
}
