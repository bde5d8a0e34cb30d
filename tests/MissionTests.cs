using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class MissionTests : MissionScene
{
	[Theory]
	[InlineData(50, 3)]
	[InlineData(75, 2)]
	[InlineData(95, 1)]
	public void TimeRaceStarsByTime(int secs, int stars)
	{
		Level<nextWaypoint2, NextWaypointOwn2, timeRaceLevelManager>("TimeRace", 3, m => { m.star3time = 60; m.star2time = 90; });
		start.startLevel();
		Host.Frames(secs, 1f);
		Assert.Equal("Time: " + secs, timeText.text);
		Pass(1);
		Assert.Equal(on, Mat(0));
		Pass(0); Pass(1);
		Assert.Equal((false, "wayOff", off, "wayOn", fin), (wp[0].gameObject.activeSelf, wp[0].tag, Mat(0), wp[2].tag, Mat(2)));
		Assert.Equal(wp[2], arrow.target);
		Pass(2);
		Assert.Equal("Your Time: " + secs + " s", done.texto.text);
		Assert.Equal(stars, PlayerPrefs.GetInt("levelStars" + (L - 3)));
	}

	RaceLevelManager Race()
	{
		return Level<nextWaypoint, NextWaypointOwn, RaceLevelManager>("race", 4, m =>
		{
			m.maxLaps = 2; m.PlayerLap = 1; m.CurLap = new float[] { 1, 1, 1, 1, 1 }; m.currentWaypoints = new int[5];
			m.changeDist = 5; m.aiStopinWin = 50; m.aiWaypoints = m.holderWaypoints; m.showPosition = true;
			m.lapText = Label("lap"); m.positionText = Label("position");
			m.aiCars = new Ai_LightoCar[4]; m.aiWinObj = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				var a = m.aiCars[i] = Add<Ai_LightoCar>("ai" + i); a.aiCar = a.GetComponent<CarController>();
				a.wayhold = m.aiWaypoints; a.rayCheck = new Transform[0]; a.targetObj = Obj("target").transform;
				Obj("aiBox" + (i + 1), a.gameObject).AddComponent<BoxCollider>().tag = "CarAI";
				var f = m.aiWinObj[i] = Obj("aiFinish" + i, route); f.SetActive(false); f.AddComponent<BoxCollider>();
				var n = f.AddComponent<nextWaypoint>(); n.isFinish = true; n.AIn = i + 1;
			}
			var r = Add<respOnWay>("respawnOnWay"); r.levelManager = m; r.curWay = Obj("curWay").transform; r.startPoint = Obj("startPoint").transform;
		});
	}

	// A car laps the route; the player's car passes each checkpoint.
	void Lap(Transform c)
	{
		for (int i = 0; i < 4; i++) { c.position = wp[i].position; if (c == car.transform) Pass(i); else Host.Frame(); }
	}

	static Collider AiBox(RaceLevelManager m, int a) { return m.aiCars[a].GetComponentsInChildren<Collider>()[0]; }

	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 2)]
	[InlineData(2, 1)]
	public void RaceStarsByPosition(int aiDone, int stars)
	{
		var m = Race();
		start.startLevel();
		Host.Frame();
		Assert.Equal("1/2", m.lapText.text);
		Pass(0);
		Assert.Equal((false, "wayOff", off, "wayOn", on, true), (wp[0].gameObject.activeSelf, wp[0].tag, Mat(0), wp[1].tag, Mat(1), wp[2].gameObject.activeSelf));
		Pass(1); Pass(2);
		Assert.Equal((fin, wp[3]), (Mat(3), arrow.target));
		Pass(3);
		Assert.Equal(("wayOn", on, "2/2"), (wp[0].tag, Mat(0), m.lapText.text));
		for (int a = 0; a < aiDone; a++)
		{
			Lap(m.aiCars[a].transform); Lap(m.aiCars[a].transform);
			Touch(m.aiWinObj[a].GetComponent<Collider>(), AiBox(m, a));
		}
		Lap(car.transform);
		Assert.Equal("Your Position: " + (aiDone + 1), done.texto.text);
		Assert.Equal(aiDone + 1 + "/5", m.positionText.text);
		Assert.Equal(stars, PlayerPrefs.GetInt("levelStars" + (L - 3)));
	}

	[Fact]
	public void AiFinishCountsOwnCarThenSlowsToStop()
	{
		var m = Race();
		start.startLevel();
		var ai = m.aiCars[0].transform;
		Lap(ai); Lap(ai);
		Touch(m.aiWinObj[0].GetComponent<Collider>(), AiBox(m, 1));
		Host.Frame();
		Assert.Equal(0, m.aiWined);
		Touch(m.aiWinObj[0].GetComponent<Collider>(), AiBox(m, 0));
		Host.Frames(50);
		Assert.Equal((1, 60f, 110f), (m.aiWined, Mathf.Round(m.aiCars[0].maximumSpeed), m.aiCars[1].maximumSpeed));
		Host.Frames(100);
		Assert.Equal(0f, m.aiCars[0].maximumSpeed);
	}

	[Theory]
	[InlineData(0, -1, 30)]
	[InlineData(2, 1, 0)]
	[InlineData(4, 3, 180)]
	public void RespawnAtPreviousCheckpointFacingNext(int passed, int at, int yaw)
	{
		Race();
		car.transform.position = new Vector3(5, 0, 0);
		car.transform.eulerAngles = new Vector3(0, 30, 0);
		start.startLevel();
		Host.Frame();
		for (int i = 0; i < passed; i++) Pass(i % 4);
		car.transform.position = new Vector3(50, 0, 50);
		objectManager.raceRespawn.Respawno();
		car.transform.position += Vector3.up;
		objectManager.raceRespawn.Respawno();
		Assert.Equal(at < 0 ? new Vector3(5, 1, 0) : wp[at].position + Vector3.up, car.transform.position);
		Assert.Equal(yaw, Mathf.RoundToInt(car.transform.eulerAngles.y));
	}

	Collider[] cars;

	TrafficRaceLevelManager Traffic(float time)
	{
		return Level<nextWaypoint1, NextWaypointOwn1, TrafficRaceLevelManager>("TrafficRace", 3, m =>
		{
			m.timeLeft = time; m.timeAdd = 5; m.star2hit = 2; m.hitcarsText = Label("hits");
			var pack = Obj("CarsPackage", Obj("traffic"));
			cars = new[] { 0, 1, 2 }.Select(k => Obj("car" + k, pack).AddComponent<BoxCollider>()).ToArray();
			var t = Add<RectTransform>("addText").gameObject.AddComponent<animoText>();
			t.texto = t.gameObject.AddComponent<Text>(); t.recto = (RectTransform)t.transform; t.DestroyTime = 1;
			m.timeAddInst = Add<InstantiateTextAdd>("texts"); m.timeAddInst.textInst = (Text)Host.Asset(t.gameObject).GetComponent<Text>();
			m.timeAddInst.spawnPoint = Obj("spawn", ui).transform;
		});
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(2, 2)]
	[InlineData(3, 1)]
	public void TrafficRaceStarsByHits(int hits, int stars)
	{
		var m = Traffic(10);
		start.startLevel();
		Host.Frames(10, 0.1f);
		Assert.Equal("Timer: 9", timeText.text);
		for (int k = 0; k < hits; k++) { Touch(box, cars[k]); Host.Frames(30); Touch(box, cars[k]); }
		Touch(box, Add<BoxCollider>("rock")); Touch(box, Add<BoxCollider>("stone", Obj("rocks")));
		Host.Frame();
		Assert.Equal("Hit Cars: " + hits, m.hitcarsText.text);
		float left = m.timeLeft;
		Pass(0);
		Assert.Equal(left + 4.98f, m.timeLeft, 3);
		Assert.Single(ui.GetComponentsInChildren<Text>(), x => x.text == "+5 s");
		Host.Frames(60);
		Assert.DoesNotContain(ui.GetComponentsInChildren<Text>(), x => x.text == "+5 s");
		Pass(1); Pass(2);
		Assert.Equal((stars, "hited Cars: " + hits), (PlayerPrefs.GetInt("levelStars" + (L - 3)), done.texto.text));
	}

	[Fact]
	public void TrafficRaceTimeUpFailsOnce()
	{
		var m = Traffic(1);
		start.startLevel();
		Host.Frames(60);
		Assert.Equal(("Time is up", false), (Reason, ui.activeSelf));
		fw.SetActive(false);
		Pass(0);
		Assert.Equal((0, false), (m.nWay, fw.activeSelf));
	}

	Transform chaser;
	Collider Chaser { get { return chaser.GetComponentsInChildren<Collider>()[0]; } }

	EscapeLevelManager Escape()
	{
		return Level<nextWaypoint3, NextWaypointOwn3, EscapeLevelManager>("escapeFromCars", 3, m =>
		{
			m.star3time = 60; m.star2time = 90; m.healthBar = Add<RectTransform>("health", ui); m.smoke = Obj("smoke");
			m.failTime = Label("caught"); m.distEnabl = 10; m.speedEnabl = 5; m.failTimeo = m.maxFailTimeo = 3;
			chaser = Obj("chaser").transform; chaser.gameObject.AddComponent<Rigidbody>(); chaser.position = new Vector3(0, 0, -50);
			Obj("AiCollider", Obj("body", chaser.gameObject)).AddComponent<BoxCollider>().tag = "AiCollider";
			m.aiCars = new[] { chaser };
			var r = chaser.gameObject.AddComponent<RespawnAI>(); r.levelManager = m; r.minDist = 100; r.minSpeed = 1; r.waitNowTime = r.waitNextRespawn = 5;
		});
	}

	[Theory]
	[InlineData(50, 3)]
	[InlineData(75, 2)]
	[InlineData(95, 1)]
	public void EscapeStarsByTime(int secs, int stars)
	{
		var m = Escape();
		start.startLevel();
		car.velocity = new Vector3(0, 0, 20);
		Host.Frame();
		Touch(box, Chaser);
		Host.Frame();
		Assert.Equal((94f, -6f), (Mathf.Round(EscapeLevelManager.PlayerHealth), Mathf.Round(m.healthBar.localPosition.x)));
		Host.Frames(secs, 1f);
		Pass(0); Pass(1); Pass(2);
		Assert.Equal(("Your Time: " + secs + " s", stars), (done.texto.text, PlayerPrefs.GetInt("levelStars" + (L - 3))));
	}

	[Fact]
	public void EscapeSlowNearChaserCountsDownThenFails()
	{
		var m = Escape();
		start.startLevel();
		chaser.position = new Vector3(0, 0, 5);
		Host.Frames(50);
		Assert.Equal("2", m.failTime.text);
		car.velocity = new Vector3(0, 0, 10);
		Host.Frame();
		Assert.Equal("", m.failTime.text);
		car.velocity = Vector3.zero;
		Host.Frames(140);
		Assert.False(fw.activeSelf);
		Host.Frames(20);
		Assert.Equal(("You were caught", true, false), (Reason, m.smoke.activeSelf, ui.activeSelf));
	}

	[Fact]
	public void EscapeWreckFails()
	{
		Escape();
		start.startLevel();
		car.velocity = new Vector3(0, 0, 100);
		for (int i = 0; i < 4; i++) { Host.Frame(); Touch(box, Chaser); Host.Frames(30); }
		Assert.Equal(("You were caught", true), (Reason, EscapeLevelManager.PlayerHealth <= 0));
	}

	[Fact]
	public void FarSlowChaserRespawnsAtLastCheckpoint()
	{
		Escape();
		wp[1].eulerAngles = new Vector3(0, 90, 0);
		start.startLevel();
		Host.Frame();
		Pass(0); Pass(1);
		chaser.position = new Vector3(500, 0, 0);
		Host.Frame();
		Assert.Equal((wp[1].position, 90), (chaser.position, Mathf.RoundToInt(chaser.eulerAngles.y)));
		chaser.position = new Vector3(500, 0, 0);
		Host.Frames(240);
		Assert.Equal(500, chaser.position.x);
		Host.Frames(20);
		Assert.Equal(wp[1].position, chaser.position);
	}

	timeRaceLevelManager OneCheckpoint() { return Level<nextWaypoint2, NextWaypointOwn2, timeRaceLevelManager>("TimeRace", 1, m => m.star2time = 60); }

	[Fact]
	public void LevelStartsCompletesFreezesAndRetries()
	{
		OneCheckpoint();
		Host.Frame();
		var su = GameObject.Find("setUI").transform;
		Assert.Equal((true, false, false), (start.startWindow.activeSelf, ui.activeSelf, su.GetChild(0).gameObject.activeSelf));
		start.startLevel();
		Host.Frame();
		Assert.Equal((false, ui.transform, true), (start.startWindow.activeSelf, su.parent, su.GetChild(0).gameObject.activeSelf));
		Pass(0);
		Host.Frame();
		var on = cw.GetComponentsInChildren<StarsComplete>()[0].starsOn.Count(x => x.activeSelf);
		Assert.Equal((true, false, true, 2, 1f), (cw.activeSelf, ui.activeSelf, PauseMenuOne.Paused, on, Time.timeScale));
		Host.Frames(30, 0.1f);
		Assert.Equal(0, Time.timeScale);
		done.retry();
		Host.Frames(2);
		Assert.Equal((L, false, true, 1f, false), (Application.loadedLevel, start.startWindow.activeSelf, ui.activeSelf, Time.timeScale, GameManager.isRestart));
	}

	[Theory]
	[InlineData(2, 3, false, 3)]
	[InlineData(2, 1, false, 2)]
	[InlineData(0, 3, true, 0)]
	public void CompleteSavesOnlyBetterStarsAndNothingAfterFail(int saved, int got, bool failedFirst, int kept)
	{
		PlayerPrefs.SetInt("levelStars0", 0);
		PlayerPrefs.SetInt("levelStars" + (L - 3), saved);
		OneCheckpoint();
		if (failedFirst) fw.GetComponent<MissionFailed>().missionFail("drowned");
		done.complete(got, true, true, "Result");
		Assert.Equal((kept, !failedFirst), (PlayerPrefs.GetInt("levelStars" + (L - 3)), done.texto.text == "Result"));
	}

	[Theory]
	[InlineData("retry", L)]
	[InlineData("abort", 2)]
	public void FailButtonsLoadTheLevelOrTheWorld(string button, int scene)
	{
		OneCheckpoint();
		start.startLevel();
		car.transform.position = new Vector3(3, 0, 4);
		fw.SetActive(true);
		Host.Frame();
		fw.transform.Find(button).GetComponent<abortMission>().clicko();
		Host.Frame();
		Assert.Equal((scene, L - 3, scene == 2, scene == L), (Application.loadedLevel, PlayerPrefs.GetInt("SpawnPoint"), GameManager.continueLoad, GameManager.isRestart));
		if (scene == 2) Assert.Equal(new Vector3(3, 0, 4), GameManager.nowPosition);
	}

	[Theory]
	[InlineData("caughtUp", "You were caught")]
	[InlineData("hitTarget", "You hit the target")]
	[InlineData("timeIsUp", "Time is up")]
	[InlineData("outrun", "The target got away")]
	[InlineData("drowned", "Your car drowned")]
	public void FailShowsItsReason(string reason, string text)
	{
		var f = Add<MissionFailed>("fail");
		f.texto = Label("reason");
		f.missionFail(reason);
		Assert.Equal((true, text), (f.failed, f.texto.text));
	}
}
