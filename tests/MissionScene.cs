using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mission's level scene (build index L) as the game joins it: start window, level UI, message
/// windows, respawn manager with the player's car and its HitBox, a route of n checkpoints with
/// their trigger scripts under their owner, and the mission's level manager.
/// </summary>
public abstract class MissionScene : GameTest
{
	protected const int L = 7;
	protected GameObject ui, fw, cw, route;
	protected Rigidbody car;
	protected Collider box;
	protected Transform[] wp;
	protected LevelStart start;
	protected LevelComplete done;
	protected ArrowTarget arrow;
	protected CalculatePosition mini;
	protected Text timeText;
	protected MonoBehaviour man;
	protected Material off = new Material(), on = new Material(), fin = new Material();

	/// <summary>Registers and loads the level; set fills the manager's own inspector values.</summary>
	protected M Level<Trig, Own, M>(string mission, int n, Action<M> set = null) where Trig : Component where Own : Component where M : MonoBehaviour
	{
		Host.Register(L, () =>
		{
			Add<GameManager>("GameManager"); Add<LevelManager>("LevelManager"); Add<RestartFix>("fix");
			Add<globalLevelsManager>("global").nameMission = mission;
			var lo = Obj("loading"); Obj("screen", lo).SetActive(false); lo.AddComponent<loadingObejct>();
			var sfx = Sfx();
			var cs = Add<CameraSwitch>("cams"); cs.text = Label("camName");
			cs.cams = new Camera[3]; cs.objects = new GameObject[3];
			for (int i = 0; i < 3; i++) cs.objects[i] = (cs.cams[i] = Add<Camera>("cam" + i)).gameObject;
			ui = Obj("LevelUI"); ui.SetActive(false);
			timeText = Label("time", ui);
			start = Add<LevelStart>("start"); start.levelUI = ui;
			Add<startwin>("startWindow", start.gameObject);
			var pm = Add<PauseMenuOne>("pause"); pm.UIPlayer = ui; pm.PauseMain = Obj("pauseMain"); pm.sfx = sfx;
			var su = Add<SetUI>("setUI"); Obj("a", su.gameObject); Obj("b", su.gameObject);
			arrow = Add<RectTransform>("arrow").gameObject.AddComponent<ArrowTarget>(); arrow.rect = (RectTransform)arrow.transform;
			mini = Add<RectTransform>("mini").gameObject.AddComponent<CalculatePosition>(); mini.UpdatePosition = true;
			var ms = Add<MessangeScreens>("messages");
			fw = ms.failWindowM = Obj("fail", ms.gameObject); fw.SetActive(false);
			fw.AddComponent<MissionFailed>().texto = Label("reason", fw);
			Add<abortMission>("retry", fw).isRestart = true; Add<abortMission>("abort", fw);
			cw = ms.completeWindowM = Obj("complete", ms.gameObject); cw.SetActive(false);
			done = cw.AddComponent<LevelComplete>(); done.texto = Label("result", cw); done.PlayerUI = ui; done.timscalTime = 2;
			foreach (var k in new[] { "IAS(16:9)", "BorderBackground", "Conditions" }) Add<RectTransform>(k, cw);
			var stars = Add<RectTransform>("Stars", cw).gameObject.AddComponent<StarsComplete>(); stars.CompleteWindow = true;
			stars.starsOn = new GameObject[3]; stars.starsOff = new GameObject[3];
			for (int i = 0; i < 3; i++) { stars.starsOn[i] = Obj("on" + i, stars.gameObject); stars.starsOff[i] = Obj("off" + i, stars.gameObject); }
			var c = Obj("car"); car = c.AddComponent<Rigidbody>(); c.AddComponent<RCCCarControllerV2>();
			var hb = Obj("HitBox", c); hb.tag = "HitBox"; box = hb.AddComponent<BoxCollider>();
			var h = hb.AddComponent<HitBox>(); h.Car = car; h.source = hb.AddComponent<AudioSource>(); h.maxSpeed = 30;
			h.hit = AudioClip.Create("hit", 22050, 1, 44100, false); h.HitParticles = Obj("sparks", hb); h.frack = h.HitParticles.AddComponent<ParticleSystem>();
			var rm = Add<RespawnManager>("respawn"); rm.isLevel = true; rm.PlayerCars = new[] { c.transform }; rm.PlayUI = ui; rm.RespawnUI = fw;
			route = Obj("Waypoints"); var hold = route.AddComponent<Waypoints_Holder>();
			hold.waypoints = new Waypoint[n]; wp = new Transform[n];
			for (int i = 0; i < n; i++)
			{
				var w = Obj("wp" + i, route); w.tag = "wayOff"; w.transform.position = new Vector3(0, 0, 100 * (i + 1));
				hold.waypoints[i] = w.AddComponent<Waypoint>(); w.AddComponent<MeshRenderer>(); w.AddComponent<BoxCollider>(); w.AddComponent<Trig>();
				wp[i] = w.transform;
			}
			man = Add<M>("manager");
			foreach (var (f, v) in new (string, object)[] { ("holderWaypoints", hold), ("wayOff", off), ("wayOn", on), ("wayFinish", fin), ("nextSFX", sfx),
				("winSfx", sfx), ("targetArrow", arrow), ("miniMapPos", mini), ("bigMapPos", mini), ("levelComplete", cw), ("timeLeftText", timeText) })
				typeof(M).GetField(f)?.SetValue(man, v);
			typeof(Own).GetField("raceManager").SetValue(route.AddComponent<Own>(), man);
			set?.Invoke((M)man);
		});
		Host.Load(L);
		return (M)man;
	}

	/// <summary>Delivers a trigger to both colliders, as the physics would.</summary>
	protected static void Touch(Collider a, Collider b) { a.SendMessage("OnTriggerEnter", b); b.SendMessage("OnTriggerEnter", a); }

	/// <summary>The player's car drives through checkpoint i.</summary>
	protected void Pass(int i) { Touch(wp[i].GetComponent<Collider>(), box); Host.Frame(); }

	protected Material Mat(int i) { return wp[i].GetComponent<MeshRenderer>().material; }

	protected string Reason { get { return fw.activeSelf ? fw.GetComponent<MissionFailed>().texto.text : null; } }
}
