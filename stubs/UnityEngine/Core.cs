// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps engine-style null equality through a destroyed flag and holds each GameObject's
	/// components in a list, while Host carries out waking, messages, destruction and cloning.
	/// </summary>
	public class Object
	{
		string objName;
		internal bool destroyed;

		public string name
		{
			get { var c = this as Component; return c != null && (object)c.go != null ? c.go.name : objName; }
			set { var c = this as Component; if (c != null && (object)c.go != null) c.go.name = value; else objName = value; }
		}

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object x, Object y)
		{
			if (Dead(x) || Dead(y)) return Dead(x) && Dead(y);
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if ((object)obj != null) Host.doomed.Add(obj); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Clone(original, parent, true); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var c in Host.All<Component>()) if (c is T t) return t;
			return null;
		}

		internal Object Copy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool self = true;
		internal bool asset;
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Host.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (tr.par == null || tr.par.go.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self != value) Host.ChangeActivation(this, () => self = value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && !r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			if (c is Transform t) tr.Replace(t);
			else comps.Add(c);
			if (!Host.building && !asset && activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in comps) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var g in Host.Subtree(this))
				if (includeInactive || g.activeInHierarchy)
					foreach (var c in g.comps) if (c is T t) list.Add(t);
			return list.ToArray();
		}

		// Calls the named method on every script of this object, as the engine does for
		// SendMessage and for trigger messages.
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			// A message that no script defines passes silently here, whereas Unity's SendMessage
			// by default logs a no-receiver error.
			foreach (var c in comps.ToArray()) if (!c.destroyed) Host.Send(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// A name with slashes is matched whole here, not read as a hierarchy path as in Unity.
			foreach (var g in Host.objects) if (!g.destroyed && g.activeInHierarchy && g.name == name) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		// Switching a woken script on an active object sends OnEnable or OnDisable.
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && !destroyed && go.activeInHierarchy && !go.asset) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts even on an inactive object here, whereas Unity refuses and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
