using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class SettingsTests : GameTest
{
	// The settings object as menu and world scenes hold it: the UIPAUSE tree its Awake looks up.
	static GlobalSettings Settings(bool window = false)
	{
		var s = Add<GlobalSettings>("Settings");
		var ui = Obj("UIPAUSE", s.gameObject);
		var v = Obj("VolumeWin", ui);
		Add<Slider>("VolumeEffects", v); Add<Slider>("VolumeMusic", v); Add<Toggle>("Toggle", v);
		var q = Obj("QualitySettings", ui);
		// The quality panel is active only for tests that drive its sliders and dropdowns. The
		// other tests get it hidden.
		q.SetActive(window);
		// Five presets, plus the caption label that later reads "o2" or "   Custom".
		Drop("Presets", q, 5).captionText = Label("caption");
		Drop("TextureQuality", Add<Slider>("CameraFar", q).gameObject, 4);
		Drop("AntiAliasing", Add<Slider>("TreeDist", q).gameObject, 4);
		s.useDayCycleM = Add<Toggle>("DayCycle");
		s.useDayCycleM.isOn = true;
		// Each preset table starts as seven zeroed slots.
		s.presetCheck = new float[7]; s.gp0 = new float[7]; s.gp1 = new float[7]; s.gp2 = new float[7]; s.gp3 = new float[7];
		return s;
	}

	/// <summary>
	/// Fills the dropdown with n options named "o0", "o1" and so on, so a caption can be checked by
	/// its index.
	/// </summary>
	static Dropdown Drop(string name, GameObject parent, int n)
	{
		var d = Add<Dropdown>(name, parent);
		for (int i = 0; i < n; i++) d.options.Add(new Dropdown.OptionData("o" + i));
		return d;
	}

	static ControlsWindow Controls()
	{
		var c = Add<ControlsWindow>("controls");
		c.butEn = Obj("butOn"); c.tiltEn = Obj("tiltOn"); c.source = Add<AudioSource>("src"); c.clip = Clip(); c.vibrostrong = 40;
		return c;
	}

	static ArrowsAdd Arrows(Dropdown d, bool custom)
	{
		var a = Add<ArrowsAdd>("arrows"); a.custom = custom; a.sfx = Sfx(); a.dropdown = d;
		a.activeAdd = Obj("add"); a.deactiveAdd = Obj("addGrey"); a.activeRem = Obj("rem"); a.deactiveRem = Obj("remGrey");
		return a;
	}

	/// <summary>
	/// 441000 samples at 44100 Hz in mono make a 10-second clip. The music test steps past that
	/// length.
	/// </summary>
	static AudioClip Clip() { return AudioClip.Create("c", 441000, 1, 44100, false); }

	/// <summary>
	/// Both scenes run the same build. Loading scene 2 rebuilds every object, so only saved or
	/// static state carries over.
	/// </summary>
	static void Scenes(Action build) { Host.Register(1, build); Host.Register(2, build); Host.Load(1); }

	[Fact]
	public void SoundSettingsAreSavedAndFollowedInTheNextScene()
	{
		AudioSource music = null, level = null;
		Scenes(() =>
		{
			Settings();
			music = Add<AudioSource>("music"); music.gameObject.AddComponent<settingMusicChange>();
			level = Add<AudioSource>("levelMusic"); level.gameObject.AddComponent<settingMusicChangeLevel>();
		});
		Host.Frame();
		// With nothing saved yet, music starts at 0.5.
		Assert.Equal(0.5f, music.volume);
		GlobalSettings.sliderVolumeMusic.value = 0.8f;
		GlobalSettings.sliderVolumeEffects.value = 0.3f;
		GlobalSettings.useVibro.isOn = true;
		Host.Frame();
		LevelManager.musicVolume = 0.5f;
		Host.Load(2);
		Host.Frame();
		Assert.Equal(0.8f, music.volume);
		// Level music is scaled by LevelManager.musicVolume: 0.8 × 0.5 = 0.4.
		Assert.Equal(0.4f, level.volume);
		Assert.Equal(0.3f, GlobalSettings.sliderVolumeEffects.value);
		Assert.True(GlobalSettings.useVibro.isOn);
		var click = Sfx();
		click.clicksound();
		Assert.Equal(0.3f, click.GetComponent<AudioSource>().volume);
		Assert.True(click.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EffectsPlayAtTheEffectsVolumeAndVibrate()
	{
		GlobalSettings.volumeEffects = 0.5f;
		GlobalSettings.vibro = true;
		ControlsWindow c = null; distanceSFX d = null; AudioSource horn = null;
		Host.Build(() =>
		{
			c = Controls();
			d = Add<distanceSFX>("engine"); d.audioSource = d.gameObject.AddComponent<AudioSource>();
			d.obj2 = d.transform; d.transform.position = new Vector3(30, 0, 0); d.distancePlay = 100; d.baseVolume = 0.5f;
			objectManager.PlayerCar = Obj("car").transform;
			horn = Add<AudioSource>("horn"); horn.gameObject.AddComponent<TrafficCarHornSfx>().clipoShow = new[] { Clip() };
		});
		Host.Frame();
		// 0.175 = 0.5 base × 0.5 effects × (1 − 30 / 100), for a source 30 units from the car and
		// inside distancePlay 100.
		Assert.Equal(0.175f, d.audioSource.volume, 4);
		PauseMenuOne.Paused = true;
		Host.Frame();
		// While paused, the engine source is silent.
		Assert.Equal(0f, d.audioSource.volume);
		c.PlaySound();
		TrafficCarHornSfx.HornPlay();
		// Only one vibration of vibrostrong 40 is recorded across both the button sound and the
		// horn.
		Assert.Equal(new[] { 40 }, VibrationManager.Vibrations);
		foreach (var s in new[] { c.source, horn })
		{
			Assert.Equal(0.5f, s.volume);
			Assert.True(s.isPlaying);
		}
	}

	[Fact]
	public void MusicResumesItsMomentInTheMissionScene()
	{
		MusicManagerRandomTime m = null;
		Action music = () => { m = Add<MusicManagerRandomTime>("music"); m.tracks = new[] { Clip(), Clip(), Clip() }; };
		Host.Register(2, () =>
		{
			music();
			var l = Add<loadMission>("load");
			l.musManager = m; l.PlayerUI = Obj("ui"); l.sfx = Sfx();
			objectManager.loadingObject = Obj("loading");
		});
		Host.Register(3, music);
		Host.Load(2);
		// After two seconds the track has a nonzero time to resume from.
		Host.Frames(20, 0.1f);
		int track = GameManager.nBackground;
		float t = m.audi.time;
		UnityEngine.Object.FindObjectOfType<loadMission>().StartMission(1, false);
		Host.Frame(0.1f);
		Host.Frame(0.1f);
		Assert.Equal(3, Application.loadedLevel);
		// The new scene's manager picks up the same track index and play position.
		Assert.Same(m.tracks[track], m.audi.clip);
		Assert.Equal(t, m.audi.time, 3);
		// A 10 s step covers the whole clip, and playback must still be running afterwards.
		Host.Frame(10f);
		Assert.True(m.audi.isPlaying);
	}

	[Fact]
	public void ControlChoiceIsSavedAndShown()
	{
		ControlsWindow c = null; SelectControl sc = null;
		Scenes(() =>
		{
			Settings();
			c = Controls();
			sc = Add<SelectControl>("select");
			Add<changeControl>("change").ctrl = sc;
			sc.tiltControl = Add<TiltCtrl>("tilt").gameObject; sc.tiltControl.SetActive(false);
			sc.buttonsControl = Add<ButtonControls>("buttons").gameObject;
			sc.pedal = Obj("pedal").transform; sc.pos1 = Obj("p1").transform; sc.pos2 = Obj("p2").transform;
			sc.pos1.position = Vector3.right; sc.pos2.position = Vector3.left;
		});
		Assert.True(c.butEn.activeSelf);
		c.tiltEnabl();
		// Clearing the static flag leaves PlayerPrefs as the only source for the next scene.
		GlobalSettings.tiltControls = false; // a new run: only the saved choice is left
		Host.Load(2);
		Assert.True(c.tiltEn.activeSelf);
		Assert.False(c.butEn.activeSelf);
		Host.Frame();
		Assert.True(sc.tiltControl.activeSelf);
		Assert.False(sc.buttonsControl.activeSelf);
		// pos1 is the pedal spot for tilt and pos2 the spot for buttons.
		Assert.Equal(sc.pos1.position, sc.pedal.position);
		Assert.True(AxisEmulate.tiltControl);
		c.butEnabl();
		Host.Frame();
		Assert.Equal(0f, PlayerPrefs.GetFloat("tiltControl"));
		Assert.True(sc.buttonsControl.activeSelf);
		Assert.Equal(sc.pos2.position, sc.pedal.position);
		Assert.False(AxisEmulate.tiltControl);
	}

	[Fact]
	public void SteeringAndPedalInputsRamp()
	{
		zRotation z = null; zRotationBody b = null; RCCUIController gas = null;
		Host.Build(() =>
		{
			Add<AxisEmulate>("axis").speddAdd = 2;
			z = Add<zRotation>("wheel"); z.maxAngle = 10; z.maxAngleAccel = 20; z.SmoothSpeed = z.SmoothAccel = 0.01f;
			z.tilt = Obj("tilt"); z.tilt.SetActive(false);
			b = Add<zRotationBody>("body"); b.maxAngle = 5; b.SmoothSpeed = 0.01f; b.minSpeed = 1;
			b.car = Add<Rigidbody>("car"); b.car.velocity = Vector3.forward * 10;
			gas = Add<Image>("Gas").gameObject.AddComponent<RCCUIController>();
		});
		CrossPlatformInputManager.SetAxis("Horizontal", 0.5f);
		gas.OnPointerDown(null);
		Host.Frames(3);
		// Horizontal ramps toward the axis at 0.02 a frame with speddAdd 2, and the gas at 0.2 a
		// frame, so three frames give 0.06 and 0.6.
		Assert.Equal(0.06f, AxisEmulate.Horizontal, 4);
		Assert.Equal(0.6f, gas.input, 4);
		Host.Frames(30);
		Assert.Equal(0.5f, AxisEmulate.Horizontal);
		Assert.Equal(1f, gas.input);
		// 355 is −5 in the 0–360 range, which is half of maxAngle 10 at axis 0.5. The body also
		// leans −5, since the car moves at 10, above minSpeed 1.
		Assert.Equal(355f, z.transform.localEulerAngles.z, 1);
		Assert.Equal(355f, b.transform.localEulerAngles.z, 1);
		// In tilt mode AxisEmulate.Horizontal stays at 0.5 although the axis reads 1. The wheel
		// turns by the full axis against maxAngleAccel 20, so it ends at −20, shown as 340.
		AxisEmulate.tiltControl = true;
		z.tilt.SetActive(true);
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		gas.OnPointerUp(null);
		Host.Frames(2);
		// Releasing the pedal drains it at the same 0.2 a frame, so 1 falls to 0.6 in two frames.
		Assert.Equal(0.6f, gas.input, 4);
		gas.OnPointerDown(null);
		// Disabling and re-enabling the pedal drops the press, so it drains to 0 even though
		// OnPointerDown came last.
		gas.gameObject.SetActive(false);
		gas.gameObject.SetActive(true);
		Host.Frames(28);
		Assert.Equal(0.5f, AxisEmulate.Horizontal);
		Assert.Equal(0f, gas.input);
		Assert.Equal(340f, z.transform.localEulerAngles.z, 1);
		b.car.velocity = Vector3.zero;
		// Below minSpeed 1 the body leans back to 0.
		Host.Frames(30);
		Assert.Equal(0f, b.angle, 1);
	}

	[Fact]
	public void GraphicsPresetCustomApplyAndLoadBack()
	{
		// 2000 MHz with 4096 MB makes the first run pick preset 1, so one addOne lands on preset
		// 2.
		SystemInfo.processorFrequency = 2000; SystemInfo.systemMemorySize = 4096;
		globalApply apply = null; Camera cam = null; ArrowsAdd a = null;
		Scenes(() =>
		{
			a = Arrows(Settings(true).transform.Find("UIPAUSE/QualitySettings/Presets").GetComponent<Dropdown>(), true);
			apply = Add<globalApply>("apply"); apply.sfx = Sfx();
			var c = Add<cameraSettings>("cam"); cam = c.cam = c.gameObject.AddComponent<Camera>();
		});
		Host.Frame();
		a.addOne();
		Host.Frame();
		Assert.Equal(1f, GlobalSettings.cameraFar.value);
		Assert.Equal("o2", GlobalSettings.presets.captionText.text);
		GlobalSettings.textureQuality.value = 1;
		GlobalSettings.useDayCycle.isOn = false;
		Host.Frame();
		// Changing any slider or toggle switches the caption to "   Custom", three leading spaces
		// included.
		Assert.Equal("   Custom", GlobalSettings.presets.captionText.text);
		apply.Apply();
		Host.Frame();
		// Texture slider 1 on a 0..3 scale gives masterTextureLimit 2.
		Assert.Equal(2, QualitySettings.masterTextureLimit);
		Assert.Equal(0.0015f, RenderSettings.fogDensity);
		Assert.Equal(1670f, cam.farClipPlane);
		Host.Load(2);
		Host.Frame();
		// The custom values, not the preset's values, come back in the next scene.
		Assert.True(GlobalSettings.Custom);
		Assert.Equal(1, GlobalSettings.textureQuality.value);
		Assert.Equal(1f, GlobalSettings.treeDist.value);
		Assert.Equal("   Custom", GlobalSettings.presets.captionText.text);
		Assert.False(GlobalSettings.useDayCycle.isOn);
		// The day-cycle toggle and the static flag both stay off after the reload.
		Assert.False(GlobalSettings.dayCycle);
	}

	/// <summary>
	/// 2000 MHz picks preset 1 with far 920. 1000 MHz picks preset 0 with far 170. Both cases use
	/// 4096 MB.
	/// </summary>
	[Theory]
	[InlineData(2000, 1, 920f)]
	[InlineData(1000, 0, 170f)]
	public void FirstRunPicksPresetFromHardware(int mhz, int preset, float far)
	{
		SystemInfo.processorFrequency = mhz; SystemInfo.systemMemorySize = 4096;
		Host.Build(() => Settings());
		Assert.Equal(preset, PlayerPrefs.GetInt("GraphicsSave.presets"));
		Assert.Equal(far, GlobalSettings.cameraFarDistance);
		// Building the settings logs exactly one screen view.
		Assert.Single(GoogleAnalytics.Instance.calls, s => s.StartsWith("LogScreen"));
	}

	[Fact]
	public void RestoreDefaultUndoesCustom()
	{
		SystemInfo.processorFrequency = 2000; SystemInfo.systemMemorySize = 4096;
		restoreDefault r = null;
		Host.Build(() => { r = Add<restoreDefault>("restore"); r.settings = Settings(true); r.sfx = Sfx(); });
		GlobalSettings.textureQuality.value = 0;
		Host.Frame();
		Assert.True(GlobalSettings.Custom);
		r.Apply();
		Host.Frame();
		Assert.False(GlobalSettings.Custom);
		// Preset 1 brings texture quality back to 3 and saves it together with custom = 0.
		Assert.Equal(3, GlobalSettings.textureQuality.value);
		Assert.Equal(0, PlayerPrefs.GetInt("GraphicsSave.custom"));
		Assert.Equal(3, PlayerPrefs.GetInt("GraphicsSave.textureQuality"));
	}

	/// <summary>
	/// With three options starting at index 0, remOne wraps to the last index. That index is 1
	/// rather than 2 when custom is set.
	/// </summary>
	[Theory]
	[InlineData(false, 2)]
	[InlineData(true, 1)]
	public void ArrowsWrapAndGreyTheirEnds(bool custom, int last)
	{
		ArrowsAdd a = null;
		Host.Build(() => a = Arrows(Drop("list", null, 3), custom));
		Host.Frame();
		// At index 0 the remove arrow shows greyed.
		Assert.False(a.activeRem.activeSelf);
		Assert.True(a.deactiveRem.activeSelf);
		a.remOne();
		Host.Frame();
		Assert.Equal(last, a.dropdown.value);
		Assert.Equal(custom, GlobalSettings.clickCustom);
		// At the last index the add arrow shows greyed, and addOne then wraps to 0.
		Assert.False(a.activeAdd.activeSelf);
		Assert.True(a.activeRem.activeSelf);
		a.addOne();
		Assert.Equal(0, a.dropdown.value);
	}

	/// <summary>
	/// At 1000 MHz, fog, pixel lights and the prop 50 units away are off and the camera far is
	/// 1500. At 2000 MHz all of them are on and far is 2500.
	/// </summary>
	[Theory]
	[InlineData(1000, false, 1500f, 0, false)]
	[InlineData(2000, true, 2500f, 2, true)]
	public void WorldFollowsGraphics(int mhz, bool fog, float far, int lights, bool farPropShown)
	{
		SystemInfo.processorFrequency = mhz; SystemInfo.systemMemorySize = 4096;
		TimeChangePos tc = null; HideProps h = null;
		Host.Register(2, () =>
		{
			Settings();
			Add<objectManager>("objects");
			Add<FrameRateTest>("fps").frame = 30;
			var l = Add<changeLightCount>("garage"); l.Garage = true; l.lightCount = 2;
			h = Add<HideProps>("hide"); h.bushes = Obj("b").transform; h.trees = Obj("t").transform; h.signs = Obj("s").transform;
			h.props = Obj("p").transform; h.propsDist = 100;
			Obj("near", h.props.gameObject).transform.position = new Vector3(10, 0, 0);
			Obj("far", h.props.gameObject).transform.position = new Vector3(50, 0, 0);
			tc = Add<TimeChangePos>("menuCam", Obj("rig")); tc.gameObject.AddComponent<Camera>(); tc.changeTime = 0.05f;
			tc.pos = new[] { Obj("v0").transform, Obj("v1").transform };
			tc.pos[1].position = Vector3.up * 7;
		});
		Host.Load(2);
		Host.Frames(4);
		Assert.Equal(fog, RenderSettings.fog);
		Assert.Equal(far, tc.GetComponent<Camera>().far);
		Assert.Equal(lights, QualitySettings.pixelLightCount);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.True(h.props.GetChild(0).gameObject.activeSelf);
		Assert.Equal(farPropShown, h.props.GetChild(1).gameObject.activeSelf);
		Assert.Equal(Vector3.up * 7, tc.transform.position);
		Assert.Equal(-0.06f, tc.transform.parent.position.x, 4);
	}

	[Fact]
	public void PauseAndResume()
	{
		PauseMenuOne p = null; moreGames more = null;
		Host.Build(() =>
		{
			p = Add<PauseMenuOne>("pause"); p.UIPlayer = Obj("ui"); p.PauseMain = Obj("menu"); p.PauseMain.SetActive(false); p.sfx = Sfx();
			more = Add<moreGames>("more"); more.url = "market://dev";
		});
		Host.Frame();
		p.Pause();
		// Pausing stops time and swaps the player UI for the menu.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(PauseMenuOne.Paused);
		Assert.False(p.UIPlayer.activeSelf);
		Assert.True(p.PauseMain.activeSelf);
		p.Resume();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PauseMenuOne.Paused);
		Assert.True(p.UIPlayer.activeSelf);
		Assert.False(p.PauseMain.activeSelf);
		more.moreGamesClick();
		Assert.Equal(new[] { "market://dev" }, Host.OpenedUrls);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EscapeTogglesQuitPromptAndKeepsAnEarlierPause(bool paused)
	{
		PreCloseScreen s = null; precloseFix fix = null;
		Host.Build(() =>
		{
			s = Add<PreCloseScreen>("preclose"); s.PreClose = Obj("prompt"); s.PreClose.SetActive(false);
			fix = Add<precloseFix>("fix"); fix.disabl = Obj("banner");
		});
		PauseMenuOne.Paused = paused;
		Time.timeScale = paused ? 0f : 1f;
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(s.PreClose.activeSelf);
		Assert.False(fix.disabl.activeSelf);
		// The prompt freezes time whatever the pause state was before.
		Assert.Equal(0f, Time.timeScale);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(s.PreClose.activeSelf);
		Assert.True(fix.disabl.activeSelf);
		// Closing the prompt restores the earlier pause flag and timeScale rather than resuming
		// play.
		Assert.Equal(paused, PauseMenuOne.Paused);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		// While isWaitAd is set, Escape leaves the prompt closed and the banner hidden.
		PreCloseScreen.isWaitAd = true;
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(s.PreClose.activeSelf);
		Assert.False(fix.disabl.activeSelf);
		s.Quito();
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void AdsAndAnalyticsReachTheirManagers()
	{
		GameObject w = null;
		Host.Build(() =>
		{
			w = Obj("window");
			w.AddComponent<fixBanner>(); w.AddComponent<UpdateBannersOnEnable>(); w.AddComponent<resetIAS>();
			w.AddComponent<analyticsScreen>().screeno = "Garage";
			Add<IASM>("ias");
		});
		var ads = AdMob_Manager.Instance.calls;
		var ias = IAS_Manager.Instance.calls;
		Assert.Equal(new[] { "LogScreen(Garage)" }, GoogleAnalytics.Instance.calls);
		Assert.Equal(new[] { "HideBanner(True)" }, ads);
		// Enabling the window sends two IAS calls, and disabling it sends two more.
		Assert.Equal(2, ias.Count);
		w.SetActive(false);
		Assert.Equal("ShowBanner(False)", ads[1]);
		Assert.Equal(new[] { "ResetBackscreenBanners()", "ResetMainBanners(-1)" }, ias.GetRange(2, 2));
		// An interstitial shows on every third restart: i / 3 gives 0, 0, 1, 1, 1, 2.
		for (int i = 1; i <= 6; i++)
		{
			GameManager.restartIntersitial();
			Assert.Equal(i / 3, ads.FindAll(a => a == "ShowInterstitial(True)").Count);
		}
	}

	/// <summary>
	/// 1024×768 (4:3) picks layout 1 and moves the button to posx[1] = 40. 1920×1080 (16:9) picks
	/// layout 0 and puts the button at 11.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, 1)]
	[InlineData(1920, 1080, 0)]
	public void ScreenShapePicksLayout(int width, int height, int layout)
	{
		Screen.width = width; Screen.height = height;
		ScreenCheck s = null, pos = null; newui ui = null;
		Host.Build(() =>
		{
			s = Add<ScreenCheck>("loading"); s.windowsLoading = new[] { Obj("w16"), Obj("w4") };
			pos = Add<ScreenCheck>("button"); pos.positoChange = true; pos.posx = new float[] { 0, 40 };
			ui = Add<newui>("ui"); ui.dash = Add<DashBoardo>("dash");
			ui.dashboard16 = Add<RCCDashboardInputs>("d16").gameObject; ui.dashboard4 = Add<RCCDashboardInputs>("d4").gameObject;
			ui.pause16 = Obj("p16").transform; ui.pause4 = Obj("p4").transform;
			foreach (var g in new[] { s.windowsLoading[0], s.windowsLoading[1], ui.dashboard16, ui.dashboard4 }) g.SetActive(false);
		});
		var dash = layout == 1 ? ui.dashboard4 : ui.dashboard16;
		Assert.True(s.windowsLoading[layout].activeSelf);
		Assert.False(s.windowsLoading[1 - layout].activeSelf);
		Assert.Equal(layout == 1 ? 40f : 11f, pos.transform.localPosition.x);
		Assert.True(dash.activeSelf);
		Assert.Same(dash.GetComponent<RCCDashboardInputs>(), ui.dash.dasho);
		Assert.Same(layout == 1 ? ui.pause4 : ui.pause16, ui.pause);
	}
}
