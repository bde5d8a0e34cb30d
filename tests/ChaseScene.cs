/*
 * Builds the mission scenes the chase tests run in. Level hands Host a builder for scene 3, then
 * loads that scene and starts the level through its LevelStart. The builder makes the managers,
 * the start, fail and complete windows, a route of waypoints along the z axis, and the player's
 * car with its HitBox. Chase, Police, Heli and Stunt each call Level with a mission name, a route
 * and a callback that adds the mission's own objects. The results stay in protected fields that
 * the tests, Follow and Why read, so one of those builders must run first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// A mission scene (build index 3) as the game joins it: managers, LevelStart with startwin, the route,
/// MessangeScreens with the fail and complete windows, RespawnManager with the player's car and its
/// HitBox; the level is started as its Start button would.
/// </summary>
public abstract class ChaseScene : GameTest
{
	protected Transform car;
	protected HitBox hit;
	protected BoxCollider hitCol, aiCol;
	/// <summary>
	/// The chased vehicle's Rigidbody, set by Ai and by Heli; Follow positions the player relative
	/// to it.
	/// </summary>
	protected Rigidbody ai;
	protected GameObject ui, fail, done;
	/// <summary>
	/// Set by Level before it calls more, so Ai, Heli and Stunt can read the route inside their
	/// callbacks.
	/// </summary>
	protected Waypoints_Holder way;

	/// <summary>
	/// The text of the fail window's MissionFailed label, that is, the failure reason the tests
	/// compare.
	/// </summary>
	protected string Why { get { return fail.GetComponent<MissionFailed>().texto.text; } }

	/// <summary>
	/// Every route point, AI start and landing pad lies on the z axis, so distances are plain z
	/// differences: Z(10) to Z(0) is 10 m.
	/// </summary>
	protected static Vector3 Z(float z) { return new Vector3(0, 0, z); }

	/// <summary>
	/// route gives each waypoint's z in order, so 0, 100, 200 makes three waypoints at (0,0,0),
	/// (0,0,100) and (0,0,200); more runs last in the builder, after the car, HitBox and
	/// RespawnManager exist.
	/// </summary>
	protected void Level(string mission, Action more, params float[] route)
	{
		LevelStart start = null;
		// start is filled in here but used after Load, so this relies on Load running the builder
		// before it returns; otherwise startLevel is called on null.
		Host.Register(3, () =>
		{
			Add<GameManager>("gm"); Add<objectManager>("om"); Add<LevelManager>("lm");
			Add<globalLevelsManager>("glm").nameMission = mission;
			start = Add<LevelStart>("start");
			Add<startwin>("startwin", start.gameObject);
			start.levelUI = ui = Obj("ui");
			var ms = Add<MessangeScreens>("msg");
			fail = ms.failWindowM = Obj("fail", ms.gameObject);
			fail.AddComponent<MissionFailed>().texto = Label("why", fail);
			done = ms.completeWindowM = Obj("done", ms.gameObject);
			var lc = done.AddComponent<LevelComplete>();
			foreach (var n in new[] { "IAS(16:9)", "BorderBackground", "Conditions", "Stars" }) Add<RectTransform>(n, done);
			lc.texto = Label("score", done); lc.PlayerUI = ui; lc.timscalTime = 1;
			// All three start inactive, and the tests then read fail, done and ui activation as
			// the level's outcome.
			ui.SetActive(false); fail.SetActive(false); done.SetActive(false);
			way = Add<Waypoints_Holder>("way");
			// Each waypoint switches at 5 m and asks for full speed (percentspeed 100); tests that
			// want slower legs lower percentspeed afterwards.
			way.waypoints = route.Select(z => { var w = Add<Waypoint>("wp", way.gameObject); w.transform.position = Z(z); w.changedist = 5; w.percentspeed = 100; return w; }).ToArray();
			// Layer 8 is the one selected by Ai's layerHit mask 1 << 8 (256), so the AI's ray can
			// hit the player's car.
			car = Obj("car").transform; car.gameObject.layer = 8;
			car.gameObject.AddComponent<Rigidbody>(); car.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
			// hitCol is the collider the score and checkpoint tests pass to OnTriggerEnter as the
			// player's HitBox.
			hit = Add<HitBox>("HitBox", car.gameObject); hit.tag = "HitBox"; hitCol = hit.gameObject.AddComponent<BoxCollider>();
			hit.Car = car.GetComponent<Rigidbody>(); hit.source = hit.gameObject.AddComponent<AudioSource>();
			// 44100 samples at 44100 Hz in one channel make a one-second clip.
			hit.hit = AudioClip.Create("hit", 44100, 1, 44100, false); hit.maxSpeed = 30;
			hit.HitParticles = Obj("sparks", hit.gameObject); hit.frack = Add<ParticleSystem>("frack");
			Add<RespawnManager>("resp").PlayerCars = new[] { car };
			more();
		});
		Host.Load(3);
		start.startLevel();
	}

	// An AI car at z on the route, driving at kmh, stopping for the player's car ahead; its AiCollider sits two levels down.
	protected Rigidbody Ai(float z, float kmh)
	{
		var g = Obj("ai"); g.transform.position = Z(z);
		ai = g.AddComponent<Rigidbody>();
		var l = g.AddComponent<Ai_LightoCar>(); l.aiCar = g.GetComponent<CarController>(); l.aiCar.m_Topspeed = kmh;
		// rayCheck holds only the AI's own transform, so it casts a single ray from it, 15 m long,
		// that can hit only layer 8.
		l.wayhold = way; l.stopOnObstackle = l.OneRay = true; l.rayCheck = new[] { g.transform }; l.checkDistance = 15; l.layerHit = 1 << 8; l.stopSpeed = 1000;
		l.targetObj = Obj("aim").transform; l.minDist = 5; l.distInterval = 20;
		g.AddComponent<CarAIControl>().m_Target = l.targetObj;
		// aiCol is the collider the tests pass to the HitBox's OnTriggerEnter as the AI car.
		aiCol = Add<BoxCollider>("AiCollider", Obj("body", g)); aiCol.tag = "AiCollider";
		return ai;
	}

	protected chaseCarManager Chase(string mission = "chaseCar", Action more = null)
	{
		chaseCarManager m = null;
		Level(mission, () =>
		{
			// The AI starts 10 m along the route (z 0, 100, 200, 300) at 36 km/h, and stopSpeed is
			// given the same 36.
			m = Add<chaseCarManager>("chase"); m.Aicar = Ai(10, 36); m.targetFix = Add<MeshRenderer>("fix");
			m.distancWin = 20; m.stopSpeed = 36; m.minSpeed = 1; m.maxFailTimeo = 3; m.smoke = Obj("smoke"); m.smoke.SetActive(false);
			m.healthBar = Add<RectTransform>("bar"); m.timeText = Label("time"); m.failTime = Label("block");
			// In the default mode fewer seconds give more stars: 60 and 120 give 3 stars at 50 s,
			// 2 at 100 s and 1 at 130 s.
			m.star3Time = 60; m.star2Time = 120; m.winSfx = Sfx(); m.levelComplete = done;
			more?.Invoke();
		}, 0, 100, 200, 300);
		return m;
	}

	protected followPoliceCarManager Police()
	{
		followPoliceCarManager m = null;
		Level("followPoliceCar", () =>
		{
			// finishPoint is the last waypoint, at z 200 on this 0, 100, 200 route.
			m = Add<followPoliceCarManager>("police"); m.Aicar = Ai(10, 72); m.finishPoint = way.waypoints[2].transform;
			// Star thresholds of 10 and 30 m give 3 stars at a 5 m gap, 2 at 20 m and 1 at 40 m,
			// all within failDistance 60.
			m.distToFinish = 30; m.targetFix = Add<MeshRenderer>("fix"); m.distancWin = 50; m.stopSpeed = 72; m.failDistance = 60;
			m.distanceText = Label("d"); m.maxDistanceText = Label("max"); m.star3maxDist = 10; m.star2maxDist = 30;
			m.winSfx = Sfx(); m.levelComplete = done;
		}, 0, 100, 200);
		return m;
	}

	// The player keeps gap metres behind the AI car for n frames, or until the level is complete.
	protected void Follow(float gap, int n = 600)
	{
		// ai must already be set; with ai at z 40 and gap 5, the car goes to z 35 before each
		// frame. done is checked before each frame, so the loop ends the frame after completion.
		for (int i = 0; i < n && !done.activeSelf; i++) { car.position = ai.transform.position - Z(gap); Host.Frame(); }
	}

	protected followPoliceHelicopterManager Heli(bool loop = false)
	{
		followPoliceHelicopterManager m = null;
		Level("followPoliceHelicopter", () =>
		{
			var s = Add<checkPlayerSpeed>("speed"); s.minSpeed = 5; s.minDistance = 30; s.coeficiento = 10; s.defaultSpeed = 400;
			var g = Obj("copter");
			ai = g.AddComponent<Rigidbody>(); ai.mass = 20; ai.drag = 1;
			var c = s.aiCopter = g.AddComponent<Aicopter>(); c.rigid = ai; c.wayhold = way; c.loop = loop;
			c.MainRotor = Obj("rotor", g).transform; c.TailRotor = Obj("tail", g).transform; c.bodycopter = Obj("body", g).transform;
			c.anim = g.AddComponent<Animation>(); c.clips = new[] { "fly" }; c.speedadd = 1; c.speedrot = 1;
			// The pad sits at z 260, 60 m past the last waypoint at 200, which matches
			// distToFinish 60 below.
			c.landPosition = Obj("pad").transform; c.landPosition.position = Z(260); c.distanceLand = 5;
			m = s.levmanager = Add<followPoliceHelicopterManager>("heli"); m.Aicar = ai; m.finishPoint = c.landPosition;
			m.distToFinish = 60; m.targetFix = Add<MeshRenderer>("fix"); m.distancWin = 50; m.failDistance = 80;
			m.distanceText = Label("d"); m.maxDistanceText = Label("max"); m.star3maxDist = 15; m.star2maxDist = 30;
			m.winSfx = Sfx(); m.levelComplete = done;
		}, 0, 100, 200);
		return m;
	}

	/// <summary>
	/// Set by Stunt; the tests trigger it and check that it is destroyed after one scoring hit.
	/// </summary>
	protected scoreAdd ramp;

	protected stuntmanLevelManager Stunt()
	{
		stuntmanLevelManager m = null;
		Level("stuntman", () =>
		{
			var cs = Add<CameraSwitch>("cams"); cs.cams = new[] { Add<Camera>("c0"), Add<Camera>("c1"), Add<Camera>("c2") }; cs.text = Label("cam");
			m = Add<stuntmanLevelManager>("stunt"); m.holderWaypoints = way; way.gameObject.AddComponent<NextWaypointOwn4>().raceManager = m;
			foreach (var w in way.waypoints) { w.gameObject.AddComponent<MeshRenderer>(); w.gameObject.AddComponent<nextWaypoint4>(); }
			m.wayOn = new Material(); m.wayOff = new Material(); m.wayFinish = new Material();
			m.targetArrow = Add<ArrowTarget>("arrow", ui); m.targetArrow.rect = m.targetArrow.gameObject.AddComponent<RectTransform>();
			m.miniMapPos = Add<RectTransform>("mini", ui).gameObject.AddComponent<CalculatePosition>();
			m.bigMapPos = Add<RectTransform>("big", ui).gameObject.AddComponent<CalculatePosition>();
			// These are two separate spawners, one for time pop-ups and one for score pop-ups, and
			// one Sfx object serves all three sounds.
			m.timeAddInstText = Texts(); m.scoreAddInstText = Texts(); m.nextSFX = m.winSfx = m.scoreaddsfx = Sfx();
			m.timeAdd = 10; m.timeLeft = 30; m.timeLeftText = Label("left"); m.scoreText = Label("points");
			m.star3score = 500; m.star2score = 300; m.levelComplete = done;
			// Defaults to 50, which ScoreObjectAddsOnce expects; StuntRunToFinish overwrites it
			// for each case.
			ramp = Add<scoreAdd>("ramp"); ramp.addScore = 50;
		}, 0, 100, 200);
		return m;
	}

	InstantiateTextAdd Texts()
	{
		// Each call makes a new spawner under ui with its own spawn point child and its own
		// textInst label.
		var t = Add<InstantiateTextAdd>("texts", ui); t.spawnPoint = Obj("spawn", t.gameObject).transform;
		t.textInst = Label("pop"); Host.Asset(t.textInst.gameObject);
		return t;
	}

	/// <summary>
	/// True when any Text under the spawner reads exactly text, for example "+50 score".
	/// </summary>
	protected static bool Shows(InstantiateTextAdd t, string text) { return t.GetComponentsInChildren<Text>().Any(x => x.text == text); }
}
