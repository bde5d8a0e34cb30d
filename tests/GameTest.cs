using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from a fresh engine (no objects, no saves, statics at their start values) and
/// fails if a script threw during it. The helpers make objects the way a scene holds them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest() { Host.Reset(); }

	public virtual void Dispose() { Assert.Empty(Host.Errors); }

	protected static GameObject Obj(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

	protected static Text Label(string name, GameObject parent = null) { return Add<Text>(name, parent); }

	protected static actWindow Sfx() { var s = Add<actWindow>("sfx"); s.clip = AudioClip.Create("click", 4410, 1, 44100, false); return s; }
}
