using UnityEngine;

/// <summary>
/// Static registry of scene objects; the statics survive scene loads, so stale references can stay
/// until they are reassigned.
/// </summary>
public class objectManager : MonoBehaviour {

	public static GameObject LevelUI; //инетрфейс текущего уровня

	public static Transform PlayerCar; //объект машинки игрока

	public static Transform CurrentCamera; //текущая камера

	public static GameObject HeadlightsFlare; //активировать когда включаем фары

	public static CameraSwitch camSwitch; //для тумблирования камер по нажатию

	public static GameObject loadingObject; //загрузка, но не делается по сути

	public static GameObject messangeWindows; //окна для вывода, делается подзагрузка ресурсов

	public static PauseMenuOne pauseMenu; //меню паузы

	public static bool IsRaceLevelo;

	public static respOnWay raceRespawn; //резпавн

    public int nowLevel;

	public static Vector3 centerPoint;

	public bool seted;
	// Use this for initialization

	void Awake () {
		

	}
	
	void Start () {
        nowLevel = Application.loadedLevel;
		// The race flag is cleared when no respawn is registered; it is never set to true here.
		if (raceRespawn == null) {
			IsRaceLevelo = false;
		}
	}

	void Update(){


		checkFog();

		// The setup runs once even when PlayerCar is still null on the first frame, so a car
		// registered later is never wrapped.
		if (seted == false) {
			if (PlayerCar != null) {
				HideProps.playerCar = PlayerCar;
				HideProps.menu = false;
						if (GameManager.KeyboardTest == true) {
							PlayerCar.GetComponent<RCCCarControllerV2> ().mobileController = false;
						}
				// Wraps the player car in a holder placed at centerPoint, keeping the old parent
				// above the holder.
				GameObject obo = new GameObject("HolderPlayer");
				obo.transform.parent = PlayerCar.parent;
				obo.transform.position = centerPoint;
				PlayerCar.parent = obo.transform;
			}
			seted = true;
		}

	}


	void checkFog(){
		// Fog is managed only in scenes above index 1; at the minimum far distance fog is turned
		// off.
		if (nowLevel > 1) {
			if (GlobalSettings.cameraFarDistance == GlobalSettings.minfar) {
				RenderSettings.fog = false;
			} else {
				RenderSettings.fog = true;
			}
		}
	}
}
