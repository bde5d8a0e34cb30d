// The start: does the engine's part (builds scene 1, the menu and garage, and scene 3, the first
// mission, a time race, from the game's classes with their inspector values) and plays the core loop.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main reads these fields after Host.Load; Menu assigns stars, cars, buy and apply each time it
/// runs, and TimeRace assigns car, hitBox, route, levelStart, complete and backToGarage.
/// </summary>
static class Program
{
	static GarageCars cars;
	static BuyCarsManager buy;
	static ApplyCar apply;
	static windowActive toGarage;
	static loadLevelo mission1, backToGarage;
	static Text stars;
	static LevelStart levelStart;
	static Rigidbody car;
	static HitBox hitBox;
	static Waypoints_Holder route;
	static LevelComplete complete;

	static void Main()
	{
		// The keys match the loadd values set below: mission1 uses 3 and backToGarage uses 1.
		Host.Register(1, Menu);
		Host.Register(3, TimeRace);
		Host.Load(1);
		Host.Frame();
		Console.WriteLine("Scene " + Application.loadedLevel + ", menu. Stars: " + stars.text);
		toGarage.activate();
		Browse(3);
		Console.WriteLine("Garage, car " + cars.car + ": " + (buy.lockObj.activeSelf ? "locked" : "open") + ", price " + buy.priceText.text);
		buy.UnlockCar();
		Host.Frame();
		Console.WriteLine("Unlock: " + buy.needMoreText.text);

		mission1.loado();
		Host.Frame();
		Console.WriteLine("Scene " + Application.loadedLevel + ", mission 1 (time race)");
		// startLevel hides startWindow, shows levelUI and stores levelUI in objectManager.LevelUI.
		levelStart.startLevel();
		foreach (var point in route.waypoints)
		{
			// The car must come within 2 units of each checkpoint before the next starts. Velocity
			// is reset every pass, so it always points at the current checkpoint at 20 units per
			// second; from the origin the first checkpoint is 100 units away.
			while (Vector3.Distance(car.transform.position, point.transform.position) > 2f)
			{
				car.velocity = (point.transform.position - car.transform.position).normalized * 20f;
				Host.Frame();
			}
			// The contact is sent as messages, not physics: the checkpoint receives the hitbox's
			// collider and the hitbox receives the checkpoint's. Host.Frame runs before the car
			// heads to the next point.
			point.gameObject.SendMessage("OnTriggerEnter", hitBox.GetComponent<Collider>());
			hitBox.gameObject.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
			Host.Frame();
		}
		Console.WriteLine("Finish. " + complete.texto.text + ", stars: " + complete.starso);

		// Host.Frame is called twice before the garage's texts and stars are read.
		backToGarage.loado();
		Host.Frame();
		Host.Frame();
		Console.WriteLine("Scene " + Application.loadedLevel + ", garage (\"" + apply.okText.text + "\"). Stars: " + stars.text);
		Browse(3);
		buy.UnlockCar();
		Host.Frame();
		Console.WriteLine("Unlock car " + cars.car + ": " + (buy.lockObj.activeSelf ? "locked" : "open") + ". Stars left: " + stars.text);
	}

	static void Browse(int presses)
	{
		// NextCamera is called presses times with no frame between calls; a single frame follows.
		for (int i = 0; i < presses; i++) cars.NextCamera();
		Host.Frame();
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		// The parent is set before SetActive. A child of an inactive object (Menu, Garage,
		// UIPAUSE, LevelUI) stays hidden even when its own flag is on.
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

	/// <summary>
	/// Each call makes a new top-level "Click" object. actWindow requires an AudioSource, so one
	/// comes with it. The clip holds 4410 samples at 44100 Hz, so it lasts 0.1 s.
	/// </summary>
	static actWindow Sfx() { var s = Add<actWindow>("Click"); s.clip = AudioClip.Create("click", 4410, 1, 44100, false); return s; }

	static Dropdown Choice(string name, GameObject parent, params string[] options)
	{
		var d = Add<Dropdown>(name, parent);
		// Options keep the listed order, so index 0 is the first name given.
		foreach (var o in options) d.options.Add(new Dropdown.OptionData(o));
		d.captionText = Add<Text>("Label", d.gameObject);
		return d;
	}

	// Scene 1: the menu with the mission list, and the garage.
	static void Menu()
	{
		Add<GameManager>("GameManager");
		var settings = Add<GlobalSettings>("GlobalSettings");
		// UIPAUSE is created inactive under GlobalSettings and holds the volume and quality
		// controls.
		var ui = Obj("UIPAUSE", settings.gameObject, false);
		var volume = Obj("VolumeWin", ui);
		Add<Slider>("VolumeEffects", volume).value = 1f;
		Add<Slider>("VolumeMusic", volume);
		Add<Toggle>("Toggle", volume);
		var quality = Obj("QualitySettings", ui);
		Choice("Presets", quality, "Fast", "Normal", "High", "Ultra");
		Choice("TextureQuality", Add<Slider>("CameraFar", quality).gameObject, "1/8", "1/4", "1/2", "Full");
		Choice("AntiAliasing", Add<Slider>("TreeDist", quality).gameObject, "Off", "2x", "4x", "8x");
		settings.useDayCycleM = Add<Toggle>("DayCycle", ui);
		settings.presetCheck = new float[7];
		settings.gp0 = new float[7]; settings.gp1 = new float[7]; settings.gp2 = new float[7]; settings.gp3 = new float[7];

		// Both windows start hidden. The garage button deactivates menu and activates garage, and
		// ApplyCar is given the reverse pair.
		var menu = Obj("Menu", null, false);
		var garage = Obj("Garage", null, false);
		stars = Add<Text>("Stars");
		stars.gameObject.AddComponent<countStars>();

		mission1 = Add<loadLevelo>("Mission1", menu);
		// 3 is the key TimeRace is registered under in Main.
		mission1.loadd = 3;
		var missionStars = mission1.gameObject.AddComponent<StarsComplete>();
		missionStars.missionNumber = 1;
		missionStars.starsOn = new[] { Obj("On1", menu), Obj("On2", menu), Obj("On3", menu) };
		missionStars.starsOff = new[] { Obj("Off1", menu), Obj("Off2", menu), Obj("Off3", menu) };
		mission1.gameObject.AddComponent<Image>();
		Add<Image>("Frame", mission1.gameObject);
		mission1.gameObject.AddComponent<ColrComplete>().missNumber = 1;
		toGarage = Add<windowActive>("GarageButton", menu);
		toGarage.deact = menu; toGarage.act = garage; toGarage.sfx = Sfx();

		cars = Add<GarageCars>("Cars", garage);
		cars.blocks = new Image[5];
		// Car i is child i of Cars and pairs with Block i.
		for (int i = 0; i < 5; i++) { Obj("Car" + i, cars.gameObject); cars.blocks[i] = Add<Image>("Block" + i, garage); }
		// Each stats array has one value per car, so index i describes car i. For example, car 4
		// has 80, 90 and 80.
		cars.stats1 = new float[] { 40, 50, 60, 70, 80 };
		cars.stats2 = new float[] { 50, 55, 60, 75, 90 };
		cars.stats3 = new float[] { 60, 55, 70, 65, 80 };
		cars.AccelerationBar = Add<RectTransform>("AccelerationBar", garage);
		cars.SpeedBar = Add<RectTransform>("SpeedBar", garage);
		cars.HandlingBar = Add<RectTransform>("HandlingBar", garage);
		cars.changeSpeed = 0.3f;
		cars.sfx = Sfx();

		buy = Add<BuyCarsManager>("Buy", garage);
		buy.garageCars = cars;
		// One price per car, in the same order as the cars; car 0 costs 0.
		buy.priceList = new[] { 0, 2, 3, 6, 9 };
		buy.OkButton = Obj("Ok", garage);
		buy.lockObj = Obj("Lock", garage);
		buy.UnlockButton = Obj("Unlock", garage);
		buy.priceText = Add<Text>("Price", garage);
		buy.needMore = Obj("NeedMore", garage);
		buy.needMoreText = Add<Text>("NeedMoreText", buy.needMore);
		buy.needMoreTime = 2f;
		buy.sfx = Sfx(); buy.BuySFX = Sfx();

		apply = Add<ApplyCar>("Apply", garage);
		apply.okText = Add<Text>("OkText", buy.OkButton);
		apply.garagecars = cars; apply.deact = garage; apply.act = menu; apply.sfx = Sfx();
		// No builder is registered here under 2.
		apply.gameObject.AddComponent<loadLevelo>().loadd = 2;

		var which = Add<WhichAct>("WhichAct");
		which.menu = menu; which.garage = garage; which.apply = apply; which.mus = Obj("Music", null, false);
	}

	// Scene 3: mission 1, a time race over three checkpoints.
	static void TimeRace()
	{
		Add<globalLevelsManager>("Level").nameMission = "TimeRace";
		Add<objectManager>("objectManager");
		// The level UI stays hidden until startLevel shows it.
		var levelUI = Obj("LevelUI", null, false);

		car = Add<Rigidbody>("Car");
		car.gameObject.AddComponent<RCCCarControllerV2>();
		hitBox = Add<HitBox>("HitBox", car.gameObject);
		hitBox.tag = "HitBox";
		hitBox.gameObject.AddComponent<BoxCollider>();
		hitBox.Car = car; hitBox.maxSpeed = 30f;
		hitBox.source = hitBox.gameObject.AddComponent<AudioSource>();
		hitBox.frack = hitBox.gameObject.AddComponent<ParticleSystem>();
		hitBox.HitParticles = Obj("HitParticles", hitBox.gameObject, false);
		var respawn = Add<RespawnManager>("RespawnManager");
		respawn.isLevel = true;
		respawn.PlayerCars = new[] { car.transform };
		respawn.PlayUI = levelUI; respawn.RespawnUI = Obj("RespawnUI", null, false); respawn.sfxWater = Sfx();

		var cameras = Add<CameraSwitch>("Cameras");
		cameras.objects = new GameObject[3];
		cameras.cams = new Camera[3];
		// All three cameras are children of the car. objects[i] is always cams[i]'s own
		// GameObject.
		for (int i = 0; i < 3; i++) { cameras.cams[i] = Add<Camera>("Camera" + i, car.gameObject); cameras.objects[i] = cameras.cams[i].gameObject; }
		cameras.text = Add<Text>("CameraName", levelUI);
		cameras.sfx = Sfx();

		levelStart = Add<LevelStart>("LevelStart");
		levelStart.levelUI = levelUI;
		Add<startwin>("StartWindow", levelStart.gameObject);

		var completeWindow = Obj("LevelComplete", null, false);
		foreach (var part in new[] { "IAS(16:9)", "BorderBackground", "Conditions", "Stars" }) Add<RectTransform>(part, completeWindow);
		// LevelComplete is added after its four named RectTransform children exist. MissionFailed
		// reaches this component through MessangeScreens.completeWindow.
		complete = completeWindow.AddComponent<LevelComplete>();
		complete.texto = Add<Text>("Result", completeWindow);
		complete.PlayerUI = levelUI;
		complete.timscalTime = 1f;
		backToGarage = Add<loadLevelo>("GarageButton", completeWindow);
		// loadd 1 points the complete window's button back at the Menu builder.
		backToGarage.toMenu = true; backToGarage.win = 1; backToGarage.loadd = 1;
		// The fail window is built active and hidden only after its Reason text is attached.
		// MessangeScreens copies both windows into its statics in Awake.
		var failWindow = Add<MissionFailed>("MissionFailed", null);
		failWindow.texto = Add<Text>("Reason", failWindow.gameObject);
		failWindow.gameObject.SetActive(false);
		var messages = Add<MessangeScreens>("Messages");
		messages.failWindowM = failWindow.gameObject; messages.completeWindowM = completeWindow;

		var manager = Add<timeRaceLevelManager>("TimeRace");
		var owner = Add<NextWaypointOwn2>("Checkpoints");
		owner.raceManager = manager;
		route = owner.gameObject.AddComponent<Waypoints_Holder>();
		route.waypoints = new Waypoint[3];
		for (int i = 0; i < 3; i++)
		{
			var point = Add<Waypoint>("Checkpoint" + i, owner.gameObject);
			// The checkpoints sit at z = 100, 200 and 300, in route order.
			point.transform.position = new Vector3(0, 0, 100 * (i + 1));
			point.gameObject.AddComponent<MeshRenderer>();
			point.gameObject.AddComponent<BoxCollider>();
			point.gameObject.AddComponent<nextWaypoint2>();
			// Only the first checkpoint starts active.
			point.gameObject.SetActive(i == 0);
			route.waypoints[i] = point;
		}
		manager.holderWaypoints = route;
		manager.wayOff = new Material(); manager.wayOn = new Material(); manager.wayFinish = new Material();
		manager.nextSFX = Sfx(); manager.winSfx = Sfx();
		manager.targetArrow = Add<ArrowTarget>("Arrow", levelUI);
		manager.targetArrow.rect = manager.targetArrow.gameObject.AddComponent<RectTransform>();
		manager.miniMapPos = Add<RectTransform>("MiniMapMarker", levelUI).gameObject.AddComponent<CalculatePosition>();
		manager.bigMapPos = Add<RectTransform>("BigMapMarker", levelUI).gameObject.AddComponent<CalculatePosition>();
		manager.timeLeftText = Add<Text>("Time", levelUI);
		// Thresholds for the third and second star; star3time is the lower of the two.
		manager.star3time = 20f; manager.star2time = 40f;
		manager.levelComplete = completeWindow;
	}
}
