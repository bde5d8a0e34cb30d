using UnityEngine;
using Xunit;

public class ChaseTests : ChaseScene
{
	// J23: the player's hits wear the car's health below zero; the car smokes and slows, and once
	// it stands near the player the level is won.
	[Fact]
	public void ChaseWonByHits()
	{
		var m = Chase();
		car.GetComponent<Rigidbody>().velocity = new Vector3(30, 0, 0); // sideways: never in the car's way
		for (int i = 0; i < 4; i++) { Host.Frames(60); hit.SendMessage("OnTriggerEnter", aiCol); }
		Host.Frame();
		Assert.True(chaseCarManager.AiHealth < 0 && m.stoping && m.smoke.activeSelf && !m.wined);
		Follow(5);
		Assert.True(m.lightoCar.maximumSpeed == 0 && done.activeSelf);
		Assert.Equal(3, GameManager.levelStars[0]);
	}

	// Hits on the same heading count the speed difference (at least 5), others the sum; x40, the boss x20.
	[Theory]
	[InlineData("chaseCar", 0, 30, 73.33f)]
	[InlineData("chaseCar", 0, 10, 93.33f)]
	[InlineData("chaseCar", 90, 30, 46.67f)]
	[InlineData("chaseCarBoss", 90, 30, 73.33f)]
	public void HitsWearHealth(string mission, float yaw, float speed, float health)
	{
		Chase(mission);
		car.eulerAngles = new Vector3(0, yaw, 0);
		car.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
		Host.Frames(5);
		hit.SendMessage("OnTriggerEnter", aiCol);
		Assert.Equal(health, chaseCarManager.AiHealth, 1);
	}

	// Blocking the stopped car for maxFailTimeo wins.
	[Fact]
	public void BlockingWins()
	{
		var m = Chase();
		car.position = Z(20);
		Host.Frames(100);
		Assert.Equal("1", m.failTime.text);
		Assert.False(m.wined);
		Host.Frames(60);
		Assert.True(m.smoke.activeSelf && done.activeSelf);
	}

	[Fact]
	public void TimeUpFails()
	{
		var m = Chase();
		m.TimeLeftMode = true; m.times = 5;
		Host.Frames(260);
		Assert.True(fail.activeSelf && !ui.activeSelf && !done.activeSelf);
		Assert.Equal("Time is up", Why);
	}

	[Theory]
	[InlineData(false, 50, 3)]
	[InlineData(false, 100, 2)]
	[InlineData(false, 130, 1)]
	[InlineData(true, 130, 3)]
	[InlineData(true, 100, 2)]
	[InlineData(true, 50, 1)]
	public void StarsByTime(bool left, float times, int stars)
	{
		var m = Chase();
		m.TimeLeftMode = left; m.times = times;
		if (left) { m.star3Time = 120; m.star2Time = 60; }
		chaseCarManager.AiHealth = -1;
		Follow(5);
		Assert.Equal(stars, done.GetComponent<LevelComplete>().starso);
	}

	// J24: the police car brakes near the finish; the player following it wins, stars by max distance.
	[Theory]
	[InlineData(5, 3)]
	[InlineData(20, 2)]
	[InlineData(40, 1)]
	public void FollowPoliceToFinish(float gap, int stars)
	{
		var m = Police();
		Follow(gap);
		Assert.True(m.lightoCar.maximumSpeed == 0 && m.distToFinishNow < 30);
		Assert.Equal(stars, GameManager.levelStars[0]);
		Assert.Equal("Max Distance: " + gap, m.maxDistanceText.text);
		Assert.Equal("Distance: " + gap, m.distanceText.text);
	}

	[Fact]
	public void OutrunFailsOnce()
	{
		Police();
		Host.Frames(200);
		Assert.True(fail.activeSelf && !ui.activeSelf);
		Assert.Equal("The target got away", Why);
		fail.SetActive(false);
		Host.Frame();
		Assert.False(fail.activeSelf);
		Follow(5);
		Assert.False(done.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TouchingPoliceFailsUnlessComplete(bool complete)
	{
		Police();
		done.GetComponent<LevelComplete>().completedo = complete;
		Host.Frame();
		hit.SendMessage("OnTriggerEnter", aiCol);
		Assert.Equal(!complete, fail.activeSelf);
		Assert.Equal(complete ? "" : "You hit the target", Why);
	}

	// The stopped police car gives the win only when it is near and seen.
	[Theory]
	[InlineData(5, false)]
	[InlineData(55, true)]
	public void NoWinUnlessNearAndSeen(float gap, bool seen)
	{
		var m = Police();
		m.targetFix.isVisible = seen;
		Follow(gap);
		Assert.True(m.stoping && !m.wined);
	}

	// J25: the helicopter flies its waypoints at their speeds; the win waits 2 s in the finish zone.
	[Fact]
	public void FollowHelicopterToFinish()
	{
		var m = Heli(); var c = m.lightoCar;
		way.waypoints[0].percentspeed = way.waypoints[1].percentspeed = 50;
		while (!m.stoping) { Follow(10, 1); if (c.currenti < 2) Assert.Equal(200, c.maxspeed); }
		Assert.Equal(400, c.maxspeed);
		Follow(10, 95);
		Assert.False(m.wined);
		Follow(10, 10);
		Assert.True(m.wined && done.activeSelf);
		Assert.Equal(3, GameManager.levelStars[0]);
	}

	[Fact]
	public void OutrunHelicopterCannotBeWon()
	{
		var m = Heli();
		Follow(90, 5);
		Assert.Equal("The target got away", Why);
		Follow(10, 1500);
		Assert.True(m.stoping && !m.wined && !done.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CopterLandsAtRouteEndUnlessLooping(bool loop)
	{
		var m = Heli(loop);
		m.targetFix.isVisible = false;
		var body = m.lightoCar.bodycopter; body.localEulerAngles = new Vector3(359, 0, 0); m.lightoCar.speedlandrot = 0.5f;
		for (int i = 0; i < 1500; i++) { Follow(10, 1); Assert.InRange(Mathf.DeltaAngle(0, body.eulerAngles.x), -1.01f, 0); }
		Assert.Equal(!loop, m.lightoCar.landed);
		Assert.False(m.lightoCar.goLand);
	}

	// A fast player near the helicopter sets its speed; slow or far hands it back.
	[Theory]
	[InlineData(20, 10, true)]
	[InlineData(2, 10, false)]
	[InlineData(20, 50, false)]
	public void PlayerSpeedDrivesCopter(float speed, float gap, bool byPlayer)
	{
		var c = Heli().lightoCar;
		car.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
		car.position = Z(-gap);
		Host.Frames(3);
		Assert.Equal(byPlayer, c.controlSpeedByManager);
		if (byPlayer) Assert.Equal(200, c.curspeed);
	}

	// J26: a score object and the checkpoints lead to the finish; stars by score.
	[Theory]
	[InlineData(100, 1)]
	[InlineData(350, 2)]
	[InlineData(500, 3)]
	public void StuntRunToFinish(int score, int stars)
	{
		Stunt();
		ramp.addScore = score;
		Host.Frame();
		ramp.SendMessage("OnTriggerEnter", hitCol);
		foreach (var w in way.waypoints) { Host.Frame(); w.SendMessage("OnTriggerEnter", hitCol); }
		Assert.Equal(stars, GameManager.levelStars[0]);
		Assert.Equal("Your Score: " + score, done.GetComponent<LevelComplete>().texto.text);
	}

	// A score object adds once, with a text, for the player's HitBox alone, and is gone.
	[Fact]
	public void ScoreObjectAddsOnce()
	{
		var m = Stunt();
		Host.Frame();
		var other = Add<BoxCollider>("HitBoxOther");
		ramp.SendMessage("OnTriggerEnter", other);
		hitCol.name = "Hit";
		ramp.SendMessage("OnTriggerEnter", hitCol);
		Host.Frame();
		Assert.True(ramp);
		hitCol.name = "HitBox";
		ramp.SendMessage("OnTriggerEnter", hitCol);
		ramp.SendMessage("OnTriggerEnter", hitCol);
		Host.Frame();
		Assert.False(ramp);
		Assert.Equal(50, m.score);
		Assert.True(Shows(m.scoreAddInstText, "+50 score"));
	}

	[Fact]
	public void StuntCheckpointAddsTimeUntilTimeIsUp()
	{
		var m = Stunt();
		Host.Frame();
		way.waypoints[0].SendMessage("OnTriggerEnter", hitCol);
		Assert.Equal(39.98f, m.timeLeft, 3);
		Assert.True(Shows(m.timeAddInstText, "+10 s"));
		Host.Frames(41, 1);
		Assert.True(fail.activeSelf && !ui.activeSelf);
		Assert.Equal("Time is up", Why);
	}

	// J27: the radar's blips quicken as the car nears the target; it stops when the target is found.
	[Fact]
	public void RadarQuickensNearAndStopsWhenFound()
	{
		playerRadar p = null;
		Chase(more: () =>
		{
			p = Add<playerRadar>("radar"); p.gameObject.AddComponent<RadarController>();
			p.car = ai.transform; p.maxblip = 2; p.minblip = 0.1f; p.sfx = Sfx().GetComponent<AudioSource>(); p.blipsound = hit.hit;
		});
		car.position = Z(-500);
		Host.Frames(50);
		Assert.Equal(2, p.radar.RadarSpeed);
		p.sfxRadar();
		Assert.False(p.sfx.isPlaying);
		car.position = ai.transform.position - Z(50);
		Host.Frame();
		Assert.Equal(1, p.radar.RadarSpeed, 1);
		p.sfxRadar();
		Assert.True(p.sfx.isPlaying);
		car.position = ai.transform.position;
		Host.Frame();
		Assert.True(p.complete);
		hit.SendMessage("OnTriggerEnter", aiCol);
		Host.Frames(60);
		p.sfxRadar();
		Assert.True(p.Finded && !p.sfx.isPlaying && done.activeSelf);
		Assert.Equal(0.1f, p.radar.RadarSpeed);
	}

	// A dot and a random radar blip appear once a second, within 30 m to the side.
	[Fact]
	public void BallsAppearEverySecond()
	{
		RandomBallScript b = null;
		Host.Build(() =>
		{
			b = Add<RandomBallScript>("balls"); b.transform.position = Z(10);
			b.BallDot = Host.Asset(Obj("dot")); b.BallRandom = Host.Asset(Add<TrackedObject>("blip").gameObject);
		});
		Host.Frames(60);
		var blip = GameObject.Find("blip(Clone)");
		Assert.NotNull(GameObject.Find("dot(Clone)"));
		Assert.InRange(blip.transform.position.x, -30, 29);
		Assert.Equal(new Vector3(0, 1, 9), blip.transform.position - Vector3.right * blip.transform.position.x);
		blip.name = "seen";
		Host.Frames(50);
		Assert.NotNull(GameObject.Find("blip(Clone)"));
	}

	TutorialLevel tut;
	conditionClick click;
	conditionMap map;
	RCCUIController gas;

	static GameObject[] Hidden(string n, int count)
	{
		var a = new GameObject[count];
		for (int i = 0; i < count; i++) { a[i] = Obj(n + i); a[i].SetActive(false); }
		return a;
	}

	// The tutorial scene: click (step 0), big map (1), gas pedal (2), then the goal step (3).
	void Tutorial()
	{
		Host.Build(() =>
		{
			tut = Add<TutorialLevel>("tutorial"); tut.sfx = Sfx();
			tut.Conditions = Hidden("c", 4); tut.arrow = Hidden("a", 4); tut.arrow2 = Hidden("tilt", 4); tut.TargetPos = Hidden("p", 2);
			tut.targetArrow = Obj("arrow"); tut.targetUI = Obj("tui"); tut.LevelGoal = Obj("goal");
			tut.targetArrow.SetActive(false); tut.targetUI.SetActive(false); tut.LevelGoal.SetActive(false);
			click = Add<conditionClick>("btn"); click.tutorialManager = tut;
			map = Add<conditionMap>("bigmap"); map.tutorialManager = tut; map.conditionN = 1; map.gameObject.SetActive(false);
			gas = Add<RCCUIController>("Gas"); var p = gas.gameObject.AddComponent<conditionPedal>(); p.tutorialManager = tut; p.conditionN = 2;
		});
		Host.Frame();
	}

	// J28: each condition completes its step in turn; the last step reveals the goal.
	[Fact]
	public void TutorialRunsToGoal()
	{
		Tutorial();
		Assert.True(tut.Conditions[0].activeSelf && tut.arrow[0].activeSelf && !tut.Conditions[1].activeSelf);
		click.Clicko();
		map.gameObject.SetActive(true);
		gas.OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
		Host.Frames(6);
		Assert.Equal(3, tut.progressTutorial);
		Assert.True(tut.LevelGoal.activeSelf && tut.targetArrow.activeSelf && tut.TargetPos[1].activeSelf);
		Assert.True(tut.Conditions[3].activeSelf && !tut.Conditions[2].activeSelf);
	}

	// Out of turn or repeated, a condition does nothing; hiding the map completes its step too.
	[Fact]
	public void StepsCompleteOnlyInTurn()
	{
		Tutorial();
		map.gameObject.SetActive(true);
		tut.ConditionCompleto(2);
		Assert.Equal(0, tut.progressTutorial);
		click.Clicko();
		click.Clicko();
		Assert.Equal(1, tut.progressTutorial);
		map.gameObject.SetActive(false);
		Assert.Equal(2, tut.progressTutorial);
		Assert.False(tut.LevelGoal.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ArrowsFollowControlMode(bool tilt)
	{
		Tutorial();
		GlobalSettings.tiltControls = tilt;
		click.Clicko();
		Host.Frame();
		Assert.Equal(!tilt, tut.arrow[1].activeSelf);
		Assert.Equal(tilt, tut.arrow2[1].activeSelf);
		Assert.False(tut.arrow[0].activeSelf || tut.arrow2[0].activeSelf);
	}

	// The tutorial window marks itself shown, and stays hidden once its parent was hidden.
	[Fact]
	public void TutorialScreenShowsOnce()
	{
		GameObject ui = null, screen = null;
		Host.Build(() => { ui = Obj("ui"); screen = Add<tutorialScreen>("screen", ui).gameObject; });
		Host.Frame();
		Assert.True(GameManager.FirstTutorialWindowShowed);
		ui.SetActive(false);
		ui.SetActive(true);
		Assert.False(screen.activeSelf);
	}

	[Fact]
	public void TextsChangeInTurnAndStopOnLast()
	{
		textChangeAnim a = null;
		Host.Build(() => { a = Add<textChangeAnim>("anim"); a.texto = Label("t"); a.texts = new[] { "a", "b", "c" }; a.speedChange = 1; a.sfx1 = Sfx(); a.sfx2 = Sfx(); });
		Host.Frame();
		Assert.Equal("a", a.texto.text);
		while (a.curr == 0) Host.Frame();
		Assert.True(a.sfx1.GetComponent<AudioSource>().isPlaying && !a.sfx2.GetComponent<AudioSource>().isPlaying);
		while (a.curr == 1) Host.Frame();
		Assert.True(a.sfx2.GetComponent<AudioSource>().isPlaying);
		Host.Frames(100);
		Assert.Equal("c", a.texto.text);
	}

	// The text fades in from transparent when changeColor is on.
	[Theory]
	[InlineData(true, 0.5f)]
	[InlineData(false, 1f)]
	public void TextFadesIn(bool on, float alpha)
	{
		TextcolorAnim c = null;
		Host.Build(() => { c = Add<TextcolorAnim>("fade"); c.texto = Label("t"); c.changeColor = on; c.colr = new Color(1, 0, 0, 0); c.speedAdd = 1; });
		Host.Frames(27);
		Assert.Equal(alpha, c.texto.color.a, 2);
	}
}
