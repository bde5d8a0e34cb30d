using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	GameManager gm; GarageCars cars; BuyCarsManager buy; ApplyCar apply; loadLevelo lo; WhichAct which; windowActive toGarage; Text stars;

	static GameObject Off(string name, GameObject parent = null) { var g = Obj(name, parent); g.SetActive(false); return g; }

	static bool[] Shown(Transform t) { return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject.activeSelf).ToArray(); }

	static bool[] On(GameObject[] g) { return g.Select(x => x.activeSelf).ToArray(); }

	// The menu scene (1): saves, menu and garage panels, five cars with their blocks and stat bars,
	// the shop, the star count and the Ok/Go button with its level loader.
	void Menu()
	{
		gm = Add<GameManager>("GameManager");
		cars = Add<GarageCars>("cars");
		cars.blocks = new Image[5];
		for (int i = 0; i < 5; i++) { Obj("car" + i, cars.gameObject); cars.blocks[i] = Add<Image>("block" + i); }
		cars.stats1 = new float[] { 10, 20, 30, 40, 50 };
		cars.stats2 = cars.stats1.Select(s => s * 2).ToArray();
		cars.stats3 = cars.stats1.Select(s => s / 2).ToArray();
		cars.act = Color.yellow; cars.deact = Color.gray; cars.changeSpeed = 0.1f;
		cars.AccelerationBar = Add<RectTransform>("acc"); cars.SpeedBar = Add<RectTransform>("speed"); cars.HandlingBar = Add<RectTransform>("handling");
		cars.sfx = Sfx();
		buy = Add<BuyCarsManager>("buy");
		buy.garageCars = cars; buy.priceList = new[] { 10, 20, 5, 40, 50 };
		buy.OkButton = Obj("ok"); buy.lockObj = Obj("lock"); buy.UnlockButton = Obj("unlock"); buy.priceText = Label("price");
		buy.needMore = Off("needMore"); buy.needMoreText = Label("needMoreText"); buy.needMoreTime = 1f;
		buy.sfx = buy.BuySFX = Sfx();
		stars = Label("stars"); stars.gameObject.AddComponent<countStars>();
		which = Add<WhichAct>("which");
		which.menu = Off("menu"); which.garage = Off("garage"); which.mus = Off("music");
		toGarage = Add<windowActive>("garageButton"); toGarage.deact = which.menu; toGarage.act = which.garage; toGarage.sfx = Sfx();
		var loading = Add<loadingObejct>("loadingHolder");
		apply = which.apply = Add<ApplyCar>("apply");
		apply.okText = Label("okText"); apply.garagecars = cars; apply.deact = which.garage; apply.act = which.menu; apply.sfx = Sfx();
		lo = apply.gameObject.AddComponent<loadLevelo>();
		lo.loadd = 2; lo.useLoadingWindow = true; lo.LoadingWindow = Off("loading", loading.gameObject); lo.deactWindow = which.garage; lo.showInterstitial = true;
	}

	[Fact]
	public void ProgressComesBackInTheNextScenesGameManager()
	{
		Host.Build(() => { Add<GameManager>("GameManager"); Add<loadLevel>("splash").i = 1; });
		GameManager.levelStars[0] = 3; GameManager.levelStars[19] = 2; GameManager.spentStars = 1; GameManager.saveStars();
		GameManager.openedCars[2] = 1; GameManager.saveCars();
		GameManager.PlayerCar = 4; GameManager.savePlayerCar();
		GameManager.spawnPoint = 7; GameManager.saveSpawnPoint();
		// Only the saves carry them: the statics go back to a new run's values.
		GameManager.spentStars = GameManager.HaveStars = GameManager.PlayerCar = GameManager.spawnPoint = 0;
		GameManager.continueLoad = GameManager.isRestart = true;
		Host.Register(1, () => { Add<GameManager>("GameManager"); Add<positionFix>("fix"); Add<RestartFix>("restartFix"); });
		Host.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 3, 2, 1, 4, 7, 4 }, new[] { GameManager.levelStars[0], GameManager.levelStars[19], GameManager.openedCars[2],
			GameManager.PlayerCar, GameManager.spawnPoint, GameManager.HaveStars });
		Assert.False(GameManager.continueLoad || GameManager.isRestart);
	}

	[Theory]
	[InlineData(1, 21, 2)] // homeSpawn forces spawn 21 over the saved one
	[InlineData(2, 0, 0)] // GameManager.deleteAll wipes the saves before loading
	[InlineData(3, 0, 0)] // TestPlayerPrefsDelete wipes them too
	[InlineData(4, 0, 0)] // a fresh install (no stars saved) keeps the defaults
	public void LoadFlags(int mode, int spawn, int have)
	{
		if (mode != 4) PlayerPrefs.SetInt("levelStars0", 2);
		PlayerPrefs.SetInt("SpawnPoint", 5);
		Host.Build(() =>
		{
			if (mode == 3) Add<TestPlayerPrefsDelete>("wipe").deleteAll = true;
			var g = Add<GameManager>("GameManager"); g.homeSpawn = mode == 1; g.deleteAll = mode == 2;
		});
		Assert.Equal(spawn, GameManager.spawnPoint);
		Assert.Equal(have, GameManager.HaveStars);
		Assert.Equal(mode == 2 || mode == 3, !PlayerPrefs.HasKey("SpawnPoint"));
	}

	[Fact]
	public void GarageBrowsesTheCars()
	{
		PlayerPrefs.SetInt("playerCar", 1);
		GameManager.LoadWindow = 1;
		Host.Build(Menu);
		Host.Frame();
		Assert.True(which.garage.activeSelf);
		Assert.Equal("Go", apply.okText.text);
		cars.PreviosCamer(); cars.PreviosCamer();
		Assert.Equal(4, cars.car);
		cars.NextCamera();
		Host.Frames(100);
		Assert.Equal(new[] { true, false, false, false, false }, Shown(cars.transform));
		Assert.Equal(new[] { cars.act, cars.deact }, new[] { cars.blocks[0].color, cars.blocks[1].color });
		Assert.Equal(-90f, cars.AccelerationBar.localPosition.x, 2);
		Assert.Equal(-80f, cars.SpeedBar.localPosition.x, 2);
		Assert.Equal(-95f, cars.HandlingBar.localPosition.x, 2);
	}

	[Fact]
	public void CamerasWrapBothWays()
	{
		CamerasGarage c = null;
		Host.Build(() => { c = Add<CamerasGarage>("cams"); for (int i = 0; i < 3; i++) Obj("cam" + i, c.gameObject); c.sfx = Sfx(); });
		c.PreviosCamer();
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, Shown(c.transform));
		c.NextCamera();
		Host.Frame();
		Assert.Equal(new[] { true, false, false }, Shown(c.transform));
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(3, 0)]
	[InlineData(2, 2)]
	public void SelectCarOnSwapsCarsZeroAndThree(int car, int child)
	{
		GameManager.PlayerCar = car;
		SelectCarOn s = null;
		Host.Build(() => { s = Add<SelectCarOn>("cars"); for (int i = 0; i < 4; i++) Off("car" + i, s.gameObject); });
		Assert.Equal(child, System.Array.IndexOf(Shown(s.transform), true));
	}

	[Fact]
	public void MenuOpensWithMusicAndOkSwapsThePanelsBack()
	{
		GameManager.savedTrack = true;
		Host.Register(1, Menu);
		Host.Load(1);
		Host.Frame();
		Assert.Equal(new[] { true, true, false, false }, On(new[] { which.menu, which.mus, which.garage, lo.LoadingWindow }));
		Assert.False(GameManager.savedTrack);
		toGarage.activate();
		Assert.Equal(new[] { false, true }, On(new[] { which.menu, which.garage }));
		Assert.Contains("ResetMainBanners(-1)", IAS_Manager.Instance.calls);
		cars.NextCamera();
		apply.activate();
		Host.Frame();
		Assert.Equal(new[] { true, false }, On(new[] { which.menu, which.garage }));
		Assert.Equal(1, PlayerPrefs.GetInt("playerCar"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void UnlockWithEnoughStarsOpensTheCarAndSaves()
	{
		PlayerPrefs.SetInt("levelStars0", 3); PlayerPrefs.SetInt("levelStars1", 5); PlayerPrefs.SetInt("playerCar", 3);
		Host.Build(Menu);
		Host.Frame();
		Assert.Equal("5", buy.priceText.text);
		Assert.Equal(new[] { true, true, false }, On(new[] { buy.lockObj, buy.UnlockButton, buy.OkButton }));
		buy.UnlockCar();
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, On(new[] { buy.lockObj, buy.UnlockButton, buy.OkButton }));
		Assert.Equal("3", stars.text);
		Assert.Equal(new[] { 1, 5 }, new[] { PlayerPrefs.GetInt("openedCars2"), PlayerPrefs.GetInt("spentStars") });
	}

	[Fact]
	public void TooFewStarsShowHowManyMoreForAWhile()
	{
		PlayerPrefs.SetInt("levelStars0", 3); PlayerPrefs.SetInt("playerCar", 2);
		Host.Build(Menu);
		Host.Frame();
		Assert.Equal("  20", buy.priceText.text);
		buy.UnlockCar();
		Host.Frames(45);
		Assert.Equal("You need more 17 stars", buy.needMoreText.text);
		Assert.True(buy.needMore.activeSelf);
		Host.Frames(8);
		Assert.False(buy.needMore.activeSelf);
		Assert.True(buy.lockObj.activeSelf);
		Assert.Equal(new[] { 0, 0, 3 }, new[] { GameManager.openedCars[1], GameManager.spentStars, GameManager.HaveStars });
	}

	[Fact]
	public void CarZeroIsOpenAndAllOpenMakesCarsFree()
	{
		Host.Build(() => { Menu(); gm.allOpen = true; });
		Host.Frame();
		Assert.Equal(new[] { false, false, true }, On(new[] { buy.lockObj, buy.UnlockButton, buy.OkButton }));
		cars.PreviosCamer();
		Host.Frame();
		Assert.Equal("0", buy.priceText.text);
		buy.UnlockCar();
		Host.Frame();
		Assert.True(buy.OkButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("openedCars3"));
	}

	[Fact]
	public void GoTakesTheCarIntoTheWorld()
	{
		GameManager.LoadWindow = 1;
		Host.Build(Menu);
		Host.Frame();
		cars.NextCamera(); cars.NextCamera();
		apply.activate();
		Assert.Equal(2, PlayerPrefs.GetInt("playerCar"));
		Assert.Same(objectManager.loadingObject, lo.LoadingWindow);
		Assert.Equal(new[] { true, false }, On(new[] { lo.LoadingWindow, which.garage }));
		Assert.Contains("ShowInterstitial(True)", AdMob_Manager.Instance.calls);
		Host.Frame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, 1, 15f)] // from the world to the garage the world's hour is kept
	[InlineData(3, 1, 0f)] // not from a mission
	[InlineData(2, 0, 0f)] // nor to the menu
	public void LeavingForTheMenuKeepsTheWorldHour(int scene, int win, float hour)
	{
		SetTime.TimeNow = 15f;
		loadLevelo l = null;
		Host.Register(scene, () => { l = Add<loadLevelo>("back"); l.toMenu = true; l.win = win; l.loadd = 1; });
		Host.Load(scene);
		l.loado();
		Assert.Equal(hour, GameManager.OpenWorldTime);
		Assert.Equal(win, GameManager.LoadWindow);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MissionsShowTheirSavedStars()
	{
		PlayerPrefs.SetInt("levelStars0", 0); PlayerPrefs.SetInt("levelStars1", 2);
		StarsComplete s = null; Image m1 = null, m2 = null;
		Host.Build(() => { Add<GameManager>("GameManager"); s = Stars(Obj("mission2")); s.missionNumber = 2; m1 = Mission(1); m2 = Mission(2); });
		Host.Frame();
		Assert.Equal(new[] { true, true, false, false, false, true }, On(s.starsOn.Concat(s.starsOff).ToArray()));
		Assert.Equal(new[] { Color.white, Color.white, Color.yellow, Color.yellow },
			new[] { m1.color, m1.transform.GetChild(0).GetComponent<Image>().color, m2.color, m2.transform.GetChild(0).GetComponent<Image>().color });
	}

	[Fact]
	public void CompleteWindowShowsTheLevelsStars()
	{
		StarsComplete s = null;
		Host.Build(() =>
		{
			var lc = Add<LevelComplete>("complete");
			foreach (var n in new[] { "IAS(16:9)", "BorderBackground", "Conditions", "Stars" }) Add<RectTransform>(n, lc.gameObject);
			lc.starso = 3;
			s = Stars(Obj("stars", lc.gameObject)); s.CompleteWindow = true;
		});
		Host.Frame();
		Assert.Equal(new[] { true, true, true }, On(s.starsOn));
	}

	static StarsComplete Stars(GameObject g)
	{
		var s = g.AddComponent<StarsComplete>();
		s.starsOn = new[] { Obj("on0", g), Obj("on1", g), Obj("on2", g) };
		s.starsOff = new[] { Obj("off0", g), Obj("off1", g), Obj("off2", g) };
		return s;
	}

	static Image Mission(int n)
	{
		var m = Add<Image>("mission" + n);
		Add<Image>("title", m.gameObject);
		var c = m.gameObject.AddComponent<ColrComplete>(); c.missNumber = n; c.yel = Color.yellow;
		return m;
	}
}
