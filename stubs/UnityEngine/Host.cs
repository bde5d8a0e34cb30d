// Stand-in for the Unity engine: the player loop, scenes and messages, and the host's API
// (build and wake a scene, run frames, press keys, register scene builders, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool building;
		internal static int level;
		static int pendingLoad = -1;
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static double fixedTime;
		static int frame;

		/// <summary>What Debug printed, exceptions scripts threw (logged and passed over, as in the engine), URLs opened and whether Quit was called.</summary>
		public static List<string> Logs = new List<string>();
		public static List<Exception> Errors = new List<Exception>();
		public static List<string> OpenedUrls = new List<string>();
		public static bool QuitCalled;

		/// <summary>Starts afresh: no objects, no saves, every static of the engine and of the scripts' assemblies back to its start value.</summary>
		public static void Reset()
		{
			var scripts = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine")
				&& a.GetTypes().Any(t => t.IsSubclassOf(typeof(MonoBehaviour))));
			foreach (var a in scripts.Append(typeof(Host).Assembly).ToArray())
				foreach (var t in a.GetTypes())
				{
					if (t.ContainsGenericParameters) continue;
					foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
					if (t.TypeInitializer != null) RunTypeInitializer(t);
				}
		}

		// Reflection will not run a static constructor twice; a call from emitted code does.
		static void RunTypeInitializer(Type t)
		{
			var dm = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, t.Module, true);
			var il = dm.GetILGenerator();
			il.Emit(System.Reflection.Emit.OpCodes.Call, t.TypeInitializer);
			il.Emit(System.Reflection.Emit.OpCodes.Ret);
			((Action)dm.CreateDelegate(typeof(Action)))();
		}

		/// <summary>Registers the builder that makes scene buildIndex when it is loaded.</summary>
		public static void Register(int buildIndex, Action builder) { builders[buildIndex] = builder; }

		/// <summary>Runs build with waking held back, so it can make objects and set their inspector values; then wakes the scene.</summary>
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.activeInHierarchy) foreach (var c in g.comps.ToArray()) Wake(c);
		}

		/// <summary>Switches to scene buildIndex at once: the objects go and its registered builder (if any) builds and wakes it.</summary>
		public static void Load(int buildIndex)
		{
			foreach (var g in objects.ToArray())
				foreach (var c in g.comps) if (c is Behaviour b && b.on && c.awoken && g.activeInHierarchy) Send(c, "OnDisable");
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects = new List<GameObject>();
			routines.Clear();
			doomed.Clear();
			level = buildIndex;
			if (builders.TryGetValue(buildIndex, out var b2)) Build(b2);
		}

		/// <summary>Takes an object out of the scene as an asset (a prefab): it never wakes and outlives scene loads.</summary>
		public static GameObject Asset(GameObject g)
		{
			foreach (var s in Subtree(g)) { s.asset = true; objects.Remove(s); }
			return g;
		}

		/// <summary>The key reads as pressed (Input.GetKeyDown) during the next frame.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }

		public static void Frames(int n, float step = 0.02f) { for (int i = 0; i < n; i++) Frame(step); }

		/// <summary>One frame of the player loop: Start, FixedUpdate and physics per fixed step, Update, coroutines, LateUpdate, then destruction and a pending scene load.</summary>
		public static void Frame(float step = 0.02f)
		{
			frame++;
			down = pressed;
			pressed = new HashSet<KeyCode>();
			float dt = step * Time.timeScale;
			Time.realtimeSinceStartup += step;
			Time.time += dt;
			Time.deltaTime = dt;
			foreach (var c in Scripts()) if (Live(c) && c.awoken && !c.started) { c.started = true; Send(c, "Start"); }
			fixedTime += dt;
			while (Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (var c in Scripts()) if (Live(c) && c.started) Send(c, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			foreach (var c in Scripts()) if (Live(c) && c.started) Send(c, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner == null || !r.owner.go.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.frame < frame && Time.time >= r.wakeAt && !Step(r)) routines.Remove(r);
			}
			foreach (var c in Scripts()) if (Live(c) && c.started) Send(c, "LateUpdate");
			down.Clear();
			while (doomed.Count > 0)
			{
				var list = doomed.ToArray();
				doomed.Clear();
				foreach (var o in list) Kill(o);
			}
			if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; Load(i); }
		}

		/// <summary>Calls OnDrawGizmos on every live script, and OnDrawGizmosSelected on those of the selected object.</summary>
		public static void DrawGizmos(GameObject selected = null)
		{
			foreach (var c in Scripts()) if (Live(c)) Send(c, "OnDrawGizmos");
			if (selected != null) foreach (var c in selected.comps.ToArray()) if (Live(c)) Send(c, "OnDrawGizmosSelected");
		}

		// ---- engine internals ----

		internal static void RequestLoad(int i) { pendingLoad = i; }
		internal static bool KeyDown(KeyCode k) { return down.Contains(k); }

		internal static List<T> All<T>() where T : Component
		{
			var list = new List<T>();
			foreach (var g in objects) if (!g.destroyed && g.activeInHierarchy) foreach (var c in g.comps) if (c is T t) list.Add(t);
			return list;
		}

		static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (var g in objects.ToArray()) foreach (var c in g.comps) if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		static bool Live(Component c) { return !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.on); }

		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++) foreach (var k in list[i].tr.kids) list.Add(k.go);
			return list;
		}

		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Send(c, "Awake");
			if (c is Behaviour b && b.on && !c.destroyed && c.go.activeInHierarchy) Send(c, "OnEnable");
		}

		// Sends Awake/OnEnable or OnDisable to the objects whose activeInHierarchy the change flips.
		internal static void ChangeActivation(GameObject root, Action change)
		{
			var sub = Subtree(root);
			var before = sub.Select(g => g.activeInHierarchy).ToArray();
			change();
			if (building || root.asset || root.destroyed) return;
			for (int i = 0; i < sub.Count; i++)
			{
				var g = sub[i];
				if (g.activeInHierarchy == before[i]) continue;
				foreach (var c in g.comps.ToArray())
				{
					if (g.activeInHierarchy != !before[i]) break;
					if (g.activeInHierarchy) { if (!c.awoken) Wake(c); else if (c is Behaviour b && b.on) Send(c, "OnEnable"); }
					else if (c.awoken && c is Behaviour b && b.on) Send(c, "OnDisable");
				}
			}
		}

		// Calls a script's message by name, public or not; an exception is logged and passed over.
		internal static void Send(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			var key = (c.GetType(), name, arg != null);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= (arg != null ? 1 : 0))
						.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		internal static void Error(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine(e);
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
				foreach (var c in g.comps) if (c is Behaviour b && b.on && c.awoken && g.activeInHierarchy) Send(c, "OnDisable");
				foreach (var c in g.comps) c.destroyed = true;
				if (g.tr.par != null) g.tr.par.kids.Remove(g.tr);
				g.destroyed = true;
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				if (c is Behaviour b && b.on && c.awoken && c.go.activeInHierarchy) Send(c, "OnDisable");
				c.destroyed = true;
				c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		// Instantiate: copies the hierarchy with its components and field values; references
		// inside the copy are pointed at the copy.
		internal static Object Clone(Object original, Transform parent, bool withParent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source == null) return original.Copy();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = CopyTree(source, map);
			foreach (var c in map.Values.OfType<Component>().ToArray()) Remap(c, map);
			copy.name = source.name + "(Clone)";
			var t = copy.tr;
			if (withParent && parent != null)
			{
				t.localPosition = source.tr.localPosition;
				t.localRotation = source.tr.localRotation;
				t.localScale = source.tr.localScale;
				t.par = parent;
				parent.kids.Add(t);
			}
			else
			{
				t.localPosition = source.tr.position;
				t.localRotation = source.tr.rotation;
			}
			if (!building && copy.activeInHierarchy)
				foreach (var g in Subtree(copy)) if (g.activeInHierarchy) foreach (var c in g.comps.ToArray()) Wake(c);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject g, Dictionary<object, object> map)
		{
			var n = (GameObject)g.Copy();
			n.asset = false;
			n.comps = new List<Component>();
			map[g] = n;
			objects.Add(n);
			foreach (var c in g.comps)
			{
				var k = (Component)c.Copy();
				k.go = n;
				k.awoken = k.started = false;
				n.comps.Add(k);
				map[c] = k;
				if (k is Transform t) { n.tr = t; t.par = null; t.kids = new List<Transform>(); }
			}
			foreach (var kid in g.tr.kids)
			{
				var kn = CopyTree(kid.go, map);
				kn.tr.par = n.tr;
				n.tr.kids.Add(kn.tr);
			}
			return n;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (var t = c.GetType(); t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(c);
					if (v is Object o) { if (map.TryGetValue(o, out var m)) f.SetValue(c, m); }
					else if (v is Array a)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out var m)) na.SetValue(m, i);
						f.SetValue(c, na);
					}
					else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var nl = (IList)Activator.CreateInstance(v.GetType());
						foreach (var e in l) nl.Add(e is Object eo && map.TryGetValue(eo, out var m) ? m : e);
						f.SetValue(c, nl);
					}
				}
		}

		class Routine { public MonoBehaviour owner; public IEnumerator it; public float wakeAt; public int frame; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try { if (!r.it.MoveNext()) return false; }
			catch (Exception e) { Error(e); return false; }
			r.frame = frame;
			r.wakeAt = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			return true;
		}
	}

	public class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public sealed class Application
	{
		public static int loadedLevel { get { return Host.level; } }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
		public static void Quit() { Host.QuitCalled = true; }
	}

	namespace SceneManagement
	{
		public struct Scene
		{
			public int buildIndex { get; internal set; }
		}

		public class SceneManager
		{
			public static Scene GetActiveScene() { return new Scene { buildIndex = Host.level }; }
		}
	}

	/// <summary>Saved values; they outlive scene loads. A missing key, or one saved as the other type, reads 0.</summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return prefs.TryGetValue(key, out var v) && v is float f ? f : 0f; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum KeyCode { Escape = 27 }

	public sealed class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.KeyDown(key); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Write("" + message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		static void Write(string s) { Host.Logs.Add(s); Console.WriteLine(s); }
	}
}
