/*
 * Tests for the open-world scene and one other level. They check how the player car is chosen and
 * placed, spawning, mission and garage markers, drowning and respawn, fuel, camera switching,
 * on-screen markers and minimap positions. World registers a builder for a level and loads it. The
 * builder fills this class's fields, so each test reads rm, cars, cs, lm, play and resp only after
 * World returns. An optional callback adds extra objects after everything else exists, so it can
 * use those fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene 2, the open world: the cars, spawn points, registry, cameras and mission loader.
public class WorldTests : GameTest
{
	/// <summary>
	/// Set again by the World builder on every load; cars and spawns keep their array instances and
	/// only have their slots replaced.
	/// </summary>
	RespawnManager rm;
	Transform[] cars = new Transform[5], spawns = new Transform[3];
	CameraSwitch cs;
	loadMission lm;
	GameObject play, resp;

	/// <summary>
	/// Places a new object on the ground plane (y = 0) with only a yaw rotation, e.g. At("spawn2",
	/// 600, 200) stands at (600, 0, 200).
	/// </summary>
	static Transform At(string n, float x, float z, float yaw = 0)
	{
		var t = Obj(n).transform;
		t.position = new Vector3(x, 0, z);
		t.eulerAngles = new Vector3(0, yaw, 0);
		return t;
	}

	static GameObject Off(string n) { var g = Obj(n); g.SetActive(false); return g; }

	/// <summary>
	/// Compares positions with a tolerance of 0.001 so float rounding from parenting and rotation
	/// does not fail the test.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) { Assert.True(Vector3.Distance(a, b) < 1e-3f, a + " != " + b); }

	/// <summary>
	/// The HitBox child of whichever car objectManager currently holds as the player car, so it is
	/// only valid after a scene has loaded.
	/// </summary>
	static Collider Hit => objectManager.PlayerCar.Find("HitBox").GetComponent<Collider>();

	Rigidbody Body => objectManager.PlayerCar.GetComponent<Rigidbody>();

	/// <summary>
	/// The builder runs when the level loads, so a second Host.Load of the same level rebuilds
	/// everything and overwrites the fields.
	/// </summary>
	void World(Action more = null, int level = 2)
	{
		Host.Register(level, () =>
		{
			var all = Obj("Cars");
			// Only in scene 2 do the cars start inactive with SelectCarOn on their parent; any
			// other level leaves all five active.
			if (level == 2) all.AddComponent<SelectCarOn>();
			for (int i = 0; i < 5; i++)
			{
				var c = Obj("car" + i, all);
				c.SetActive(level != 2);
				c.AddComponent<Rigidbody>();
				c.AddComponent<RCCCarControllerV2>();
				Add<BoxCollider>("HitBox", c).tag = "HitBox";
				cars[i] = c.transform;
			}
			rm = Add<RespawnManager>("Respawn");
			rm.PlayerCars = cars;
			rm.defaultSpawnPoint = At("default", -20, 30, 90);
			for (int i = 0; i < 3; i++) spawns[i] = At("spawn" + i, 600, 100 * i);
			rm.SpawnPoint = spawns;
			rm.respawnWaterPoint = At("shore", 50, 50);
			rm.PlayUI = play = Obj("PlayUI");
			rm.RespawnUI = resp = Off("RespawnUI");
			rm.sfxWater = Sfx();
			Add<objectManager>("objectManager");
			cs = Add<CameraSwitch>("Cameras");
			cs.cams = new Camera[3];
			cs.objects = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				cs.cams[i] = Add<Camera>("cam" + i);
				cs.cams[i].fieldOfView = 90;
				cs.objects[i] = cs.cams[i].gameObject;
				// Only camera 0 starts active, which is the state NextCamera and the drowning
				// reset return to.
				cs.objects[i].SetActive(i == 0);
			}
			cs.cams[1].transform.eulerAngles = new Vector3(0, 90, 0);
			cs.text = Label("camName");
			cs.texto = new[] { "Back", "Hood", "Top" };
			cs.timAct = 1;
			cs.sfx = Sfx();
			lm = Add<loadMission>("Missions");
			lm.transform.position = new Vector3(100, 0, 100);
			lm.musManager = Add<MusicManagerRandomTime>("Music");
			lm.musManager.tracks = new[] { AudioClip.Create("song", 441000, 1, 44100, false) };
			lm.PlayerUI = play;
			lm.sfx = Sfx();
			lm.startTime = 1;
			Off("screen").transform.parent = Add<loadingObejct>("Loading").transform;
			// Runs last so the callback can use rm, resp, play and lm already assigned above.
			more?.Invoke();
		});
		Host.Load(level);
	}

	// J9
	[Fact]
	public void ChosenCarStandsAtTheSavedSpawnWrappedAtTheCentre()
	{
		// In scene 2 the picked car is not GameManager.PlayerCar itself: here choice 0 is expected
		// to give cars[3].
		GameManager.PlayerCar = 0;
		PlayerPrefs.SetInt("SpawnPoint", 2);
		playerCarTarget tg = null;
		World(() => { tg = Add<playerCarTarget>("target"); tg.addpos = new Vector3(0, 2, 0); });
		Host.Frame();
		var car = cars[3];
		Assert.True(car.gameObject.activeSelf);
		Assert.False(cars[0].gameObject.activeSelf);
		Assert.Same(car, objectManager.PlayerCar);
		// The holder is expected at (100, 0, 100), the same position World gives the Missions
		// object.
		Assert.Equal("HolderPlayer", car.parent.name);
		Assert.Equal(new Vector3(100, 0, 100), car.parent.position);
		// The saved SpawnPoint 2 selects spawns[2] at (600, 0, 200).
		Near(spawns[2].position, car.position);
		Assert.Same(car, tg.transform.parent);
		Near(car.position + new Vector3(0, 2, 0), tg.transform.position);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void DefaultSpawnWithoutASaveOrWhenHomeIsForced(bool saved, bool home)
	{
		// Case (false, false) has no saved spawn; case (true, true) has saved spawn 1 but
		// homeSpawno forces the default. Both end at the default point with yaw 90.
		if (saved) PlayerPrefs.SetInt("SpawnPoint", 1);
		GameManager.homeSpawno = home;
		World();
		Near(rm.defaultSpawnPoint.position, rm.PlayerCar.position);
		Assert.Equal(90, rm.PlayerCar.eulerAngles.y, 3);
	}

	[Fact]
	public void ContinuedGameRestoresThePoseOnce()
	{
		GameManager.PlayerCar = 2;
		GameManager.continueLoad = true;
		GameManager.nowPosition = new Vector3(7, 1, 9);
		GameManager.nowRotation = new Vector3(0, 45, 0);
		World();
		Near(new Vector3(7, 1, 9), cars[2].position);
		Assert.Equal(45, cars[2].eulerAngles.y, 3);
		// Reloading the scene must ignore the stored pose, so continueLoad is expected to act only
		// on the first load.
		Host.Load(2);
		Near(rm.defaultSpawnPoint.position, cars[2].position);
	}

	/// <summary>
	/// Scene 2 cases expect chosen 3 to give car 0 and chosen 1 to give car 1, while scene 5 keeps
	/// chosen 3 as car 3.
	/// </summary>
	[Theory]
	[InlineData(2, 3, 0)]
	[InlineData(2, 1, 1)]
	[InlineData(5, 3, 3)]
	public void ChosenCarIsPicked(int level, int chosen, int picked)
	{
		GameManager.PlayerCar = chosen;
		World(null, level);
		Assert.Same(cars[picked], objectManager.PlayerCar);
		Assert.True(cars[picked].gameObject.activeSelf);
	}

	[Fact]
	public void FollowersSnapToTheirParentAndToTheCar()
	{
		TargetParent tp = null;
		GameObject splash = null;
		World(() =>
		{
			tp = Add<TargetParent>("flag");
			tp.Parento = At("post", 10, 0);
			tp.addpos = new Vector3(0, 2, 0);
			splash = Off("splash");
			splash.AddComponent<WaterSplashPosition>();
		});
		Assert.Same(tp.Parento, tp.transform.parent);
		Near(new Vector3(10, 2, 0), tp.transform.position);
		// WaterSplashPosition is expected to take the car's position when it becomes active, not
		// on load, so the car is moved first.
		objectManager.PlayerCar.position = new Vector3(3, 0, 4);
		splash.SetActive(true);
		Near(new Vector3(3, 0, 4), splash.transform.position);
	}

	GameObject Marker(int n, bool garage)
	{
		var m = Add<MissionObject>("mission" + n);
		m.missionLoader = lm;
		m.NumberMission = n;
		m.isgarage = garage;
		// Returns the star under a ring child of the marker; the tests send trigger messages to
		// this star.
		return Add<starParentMission>("star", Obj("ring", m.gameObject)).gameObject;
	}

	// J10
	[Fact]
	public void DrivingIntoAMarkerLoadsItsMissionAfterStartTime()
	{
		GameObject star = null;
		World(() => { Add<IASM>("ads"); star = Marker(2, false); });
		Host.Frame();
		// A collider without the HitBox tag must not start the mission, so the play UI stays
		// visible.
		star.SendMessage("OnTriggerEnter", Add<BoxCollider>("rock"));
		Assert.True(play.activeSelf);
		star.SendMessage("OnTriggerEnter", Hit);
		Assert.False(play.activeSelf);
		Assert.Equal(2, IAS_Manager.Instance.calls.Count);
		// Four quarter-second frames reach exactly the startTime of 1 set in World and the level
		// has not changed yet; the fifth frame loads scene 4.
		Host.Frames(4, 0.25f);
		Assert.Equal(2, Application.loadedLevel);
		// The spawn preference is written only when the mission actually loads.
		Assert.False(PlayerPrefs.HasKey("SpawnPoint"));
		Host.Frame(0.25f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("SpawnPoint"));
		Assert.True(GameManager.savedTrack);
	}

	[Theory]
	[InlineData(true, 1, 1)]
	[InlineData(false, 4, 0)]
	public void GarageMarkerOpensTheGarageUnlessAMissionStartedFirst(bool alone, int scene, int window)
	{
		GameObject mission = null, garage = null;
		World(() => { mission = Marker(2, false); garage = Marker(3, true); });
		// With a mission already entered, the garage trigger is expected to be ignored: scene 4
		// loads and LoadWindow stays 0. Alone, the garage gives scene 1 with window 1.
		if (!alone) mission.SendMessage("OnTriggerEnter", Hit);
		garage.SendMessage("OnTriggerEnter", Hit);
		Host.Frames(5, 0.25f);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(window, GameManager.LoadWindow);
	}

	// J11
	[Fact]
	public void DrowningStopsTheCarAndRespawnBringsItBack()
	{
		drownCheck water = null;
		World(() => { water = Add<drownCheck>("water"); water.respawnManager = rm; });
		var ctrl = objectManager.PlayerCar.GetComponent<RCCCarControllerV2>();
		// Moves to camera 1 so the test can check that drowning switches back to camera 0.
		cs.NextCamera();
		Body.velocity = new Vector3(0, 0, 20);
		water.SendMessage("OnTriggerEnter", Hit);
		// A second entry into the water must not cut the speed again: 20 falls to 5 once.
		water.SendMessage("OnTriggerEnter", Hit);
		Assert.Equal(new Vector3(0, 0, 5), Body.velocity);
		Assert.True(cs.cams[0].enabled && cs.objects[0].activeSelf);
		Assert.False(cs.cams[1].enabled || cs.objects[1].activeSelf);
		Assert.Same(cs.cams[0].transform, objectManager.CurrentCamera);
		Assert.False(ctrl.enabled);
		Assert.True(PauseMenuOne.Paused && resp.activeSelf);
		Assert.False(play.activeSelf);
		// Respawn is expected to move the car to the shore point, zero its velocity, re-enable the
		// controller and undo the pause.
		rm.respawnClick();
		Near(rm.respawnWaterPoint.position, objectManager.PlayerCar.position);
		Assert.Equal(Vector3.zero, Body.velocity);
		Assert.True(ctrl.enabled && play.activeSelf);
		Assert.False(PauseMenuOne.Paused || resp.activeSelf);
	}

	[Fact]
	public void DrowningInALevelFailsIt()
	{
		// Uses level 5 with isLevel set, so drowning ends in mission failure instead of the
		// respawn window.
		World(() => { rm.isLevel = true; resp.AddComponent<MissionFailed>().texto = Label("reason"); }, 5);
		rm.fallWater();
		Assert.Equal("Your car drowned", resp.GetComponent<MissionFailed>().texto.text);
		Assert.Equal(0.5f, LevelManager.musicVolume);
	}

	refuelManager fuel;

	void Fuel()
	{
		fuel = Add<refuelManager>("fuel");
		fuel.fuelRect = Add<RectTransform>("bar");
		fuel.refuelRect = Add<RectTransform>("refuelBar");
		fuel.fuelGo = true;
		// Chained assignment sets fuelMax, waitRefuel and refuelMax all to 1, keeping the timeline
		// short in quarter-second frames.
		fuel.fuelMax = fuel.waitRefuel = fuel.refuelMax = 1;
		fuel.speedGo = 2;
		fuel.PlayUI = play;
		fuel.PlayObjcts = Obj("PlayObjects");
		fuel.NeedRefuel = Off("need");
		fuel.RefuelWindow = Off("refuel");
		fuel.refueltext = Obj("refuelText");
		fuel.resumeButton = Off("resume");
		fuel.sfx = Sfx();
	}

	// J12
	[Fact]
	public void EmptyFuelWaitsThenRefuelsAndResumeRestoresTheCar()
	{
		World(Fuel);
		Body.velocity = new Vector3(0, 0, 5);
		// At speed 5, above speedGo 2, fuel is expected to fall from 1 to 0.75 over two
		// quarter-second frames.
		Host.Frames(2, 0.25f);
		Assert.Equal(0.75f, refuelManager.fuelNow);
		Host.Frames(4, 0.25f);
		Assert.True(fuel.NeedRefuel.activeSelf);
		Assert.False(play.activeSelf || fuel.RefuelWindow.activeSelf);
		Host.Frames(4, 0.25f);
		Assert.True(fuel.RefuelWindow.activeSelf && PauseMenuOne.Paused);
		Assert.False(fuel.NeedRefuel.activeSelf || fuel.PlayObjcts.activeSelf || fuel.resumeButton.activeSelf);
		// The car is stopped before refuelling; Resume must still restore the speed of 5 held when
		// fuel ran out.
		Body.velocity = Vector3.zero;
		Host.Frames(4, 0.25f);
		Assert.True(fuel.resumeButton.activeSelf);
		Assert.False(fuel.refueltext.activeSelf);
		// Exactly one AdMob_Manager call is expected by the time refuelling finishes.
		Assert.Single(AdMob_Manager.Instance.calls);
		fuel.Resume();
		Assert.Equal(1f, refuelManager.fuelNow);
		Assert.Equal(new Vector3(0, 0, 5), Body.velocity);
		Assert.False(PauseMenuOne.Paused || fuel.RefuelWindow.activeSelf);
		Assert.True(play.activeSelf && fuel.PlayObjcts.activeSelf);
	}

	[Theory]
	[InlineData(1f, false)]
	[InlineData(5f, true)]
	public void NoFuelBurnsWhenSlowOrDrowned(float speed, bool drowned)
	{
		World(Fuel);
		// Case (1, false) is below speedGo 2; case (5, true) is fast but drowned. Neither may burn
		// fuel.
		Body.velocity = new Vector3(speed, 0, 0);
		RespawnManager.isDrownded = drowned;
		Host.Frames(3, 0.25f);
		Assert.Equal(1f, refuelManager.fuelNow);
	}

	// J13
	[Fact]
	public void NextCameraWrapsAndNamesItForAWhile()
	{
		setCamStart sc = null;
		World(() => { sc = Add<setCamStart>("camn"); sc.camn = sc.transform; });
		cs.cams[2].transform.position = new Vector3(1, 2, 3);
		cs.NextCamera();
		// Two calls move from camera 0 to camera 2, named "Top"; setCamStart is expected to move
		// under camera 2 at (1, 2, 3).
		cs.NextCamera();
		Host.Frame(0.5f);
		Assert.True(cs.cams[2].enabled && cs.objects[2].activeSelf);
		Assert.False(cs.cams[1].enabled || cs.objects[1].activeSelf);
		Assert.Equal("Top", cs.text.text);
		Assert.Same(cs.cams[2].transform, sc.transform.parent);
		Near(new Vector3(1, 2, 3), sc.transform.position);
		// A third call wraps to camera 0; its name "Back" stays for the one-second timAct and is
		// cleared by the third half-second frame.
		cs.NextCamera();
		Assert.True(cs.cams[0].enabled);
		Assert.False(cs.cams[2].enabled);
		Assert.Same(cs.cams[0].transform, objectManager.CurrentCamera);
		Host.Frames(2, 0.5f);
		Assert.Equal("Back", cs.text.text);
		Host.Frame(0.5f);
		Assert.Equal("", cs.text.text);
	}

	[Fact]
	public void ArrowTurnsTowardTheTargetFromTheActiveCamera()
	{
		ArrowTarget a = null;
		World(() => { a = Add<ArrowTarget>("arrow"); a.rect = Add<RectTransform>("sprite"); a.target = At("goal", 10, 10); });
		Host.Frame();
		Assert.Equal(45, a.rect.eulerAngles.z, 3);
		// Camera 1 has a yaw of 90, so the arrow angle is expected to move from 45 to 135.
		cs.NextCamera();
		Host.Frame();
		Assert.Equal(135, a.rect.eulerAngles.z, 3);
	}

	[Fact]
	public void MarkerShowsTheTargetAndItsDistanceAndHidesNearOrPaused()
	{
		captureTargeto m = null;
		Screen.width = Screen.height = 720;
		World(() =>
		{
			var cv = Add<RectTransform>("canvas");
			cv.sizeDelta = new Vector2(800, 600);
			m = cv.gameObject.AddComponent<captureTargeto>();
			m.WorldObject = At("goal", 50, 100).gameObject;
			m.UI_Element = Add<RectTransform>("marker");
			m.camFixTarget = Obj("camFix").transform;
			m.fixTarget = Add<MeshRenderer>("fix").transform;
			m.canBeHide = m.showDistText = true;
			m.hideOnDist = 20;
			m.distText = Label("dist");
		});
		Host.Frames(2);
		Assert.True(m.UI_Element.gameObject.activeSelf);
		// With the car at the default spawn (-20, 0, 30), the goal at (50, 0, 100) is about 98.99
		// away, shown as "99 M".
		Assert.Equal("99 M", m.distText.text);
		Assert.Equal(new Vector2(200, 0), m.UI_Element.anchoredPosition);
		PauseMenuOne.Paused = true;
		Host.Frame();
		Assert.False(m.UI_Element.gameObject.activeSelf);
		PauseMenuOne.Paused = false;
		// At 10 units, under hideOnDist 20, the marker hides but the distance text still updates.
		m.WorldObject.transform.position = objectManager.PlayerCar.position + new Vector3(0, 0, 10);
		Host.Frame();
		Assert.False(m.UI_Element.gameObject.activeSelf);
		Assert.Equal("10 M", m.distText.text);
	}

	// J14
	[Theory]
	[InlineData(2f, 1f)]
	[InlineData(4f, 2f)]
	[InlineData(8f, 3f)]
	public void PlayerMarkerStandsAtTheCarsScaledSpot(float scale, float size)
	{
		CalculatePosition p = null;
		World(() =>
		{
			var map = Add<RectTransform>("miniMap");
			map.localScale = Vector3.one * scale;
			p = Add<RectTransform>("me", map.gameObject).gameObject.AddComponent<CalculatePosition>();
			p.PlayerPos = p.UpdatePosition = p.changeSize = true;
			p.ownerSize = map;
			p.size1 = 1; p.size2 = 2; p.size3 = 3;
		});
		// The expected local position is the same for every map scale, while the marker size
		// follows scale: 2 gives 1, 4 gives 2, 8 gives 3.
		Host.Frames(2);
		Near(new Vector3(-7.2f, -4.2f, 0), p.transform.localPosition);
		Assert.Equal(Vector3.one * size, p.transform.localScale);
	}

	[Fact]
	public void WayMarkersStandAtTheirWaysAndShowProgress()
	{
		wayMap w = null;
		timeRaceLevelManager lv = null;
		CalculatePosition goal = null;
		var corner = new Vector3(-1049.95f, 23f, -542.5074f);
		// Builds level 3 directly, without World, so no player car or respawn objects exist.
		Host.Register(3, () =>
		{
			goal = Add<RectTransform>("goalMark").gameObject.AddComponent<CalculatePosition>();
			goal.OwnerObj = Obj("goal").transform; goal.OwnerObj.position = corner + new Vector3(500, 0, 0);
			var mark = Add<RectTransform>("mark").gameObject;
			mark.AddComponent<Image>();
			mark.AddComponent<CalculatePosition>();
			lv = Add<timeRaceLevelManager>("level");
			lv.enabled = false;
			lv.nWay = 1;
			w = Add<wayMap>("ways");
			w.targetPosInst = Host.Asset(mark).GetComponent<Image>();
			w.miniMap = Add<RectTransform>("mini");
			w.bigMap = Add<RectTransform>("big");
			w.managerN = 2;
			w.levelManager2 = lv;
			w.cclear = Color.clear; w.cgrey = Color.grey; w.cgreen = Color.green; w.cblue = Color.blue;
			for (int i = 0; i < 4; i++)
				Obj("way" + i, w.gameObject).AddComponent<Waypoint>().transform.position = corner + new Vector3(100 * i, 0, 50);
		});
		Host.Load(3);
		Host.Frame();
		Assert.Equal(4, w.miniMap.childCount);
		Assert.Same(w.bigMap, w.targetPosMap[3].transform.parent);
		// Waypoint offsets from the corner map at 0.06 per unit on both maps: 200 gives 12, 300
		// gives 18, 50 gives 3, and the goal's 500 gives 30.
		Near(new Vector3(12, 3, 0), w.targetPosMinimap[2].transform.localPosition);
		Near(new Vector3(18, 3, 0), w.targetPosMap[3].transform.localPosition);
		Near(new Vector3(30, 0, 0), goal.transform.localPosition);
		Assert.Equal(new[] { Color.clear, Color.green, Color.grey, Color.grey }, Array.ConvertAll(w.targetPosMap, i => i.color));
		// Progress recolours the markers: with nWay 1 the big map shows passed clear, current
		// green and the rest grey; with nWay 3 the minimap clears three and shows the last blue.
		lv.nWay = 3;
		Host.Frame();
		Assert.Equal(new[] { Color.clear, Color.clear, Color.clear, Color.blue }, Array.ConvertAll(w.targetPosMinimap, i => i.color));
	}
}
