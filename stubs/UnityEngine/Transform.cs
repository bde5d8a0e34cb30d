// Stand-in for the Unity engine: Transform and RectTransform, a hierarchy with local and world poses.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform par;
		internal List<Transform> kids = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		/// <summary>
		/// lossyScale here is the per-axis product of the local scales up the parent chain and
		/// ignores rotation, while Unity derives it from the world matrix, so the two can differ
		/// under rotated parents with non-uniform scale.
		/// </summary>
		public Vector3 lossyScale { get { return par == null ? ls : Vector3.Scale(par.lossyScale, ls); } }

		public Vector3 position
		{
			get { return par == null ? lp : par.TransformPoint(lp); }
			set { lp = par == null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return par == null ? lr : par.rotation * lr; }
			set { lr = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(rotation) * (p - position);
			var s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		// Setting the parent keeps the world pose, as the engine does.
		public Transform parent { get { return par; } set { SetParent(value, true); } }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || (object)p == par) return;
			var pos = position; var rot = rotation; var scale = lossyScale;
			Host.ChangeActivation(go, () =>
			{
				if (par != null) par.kids.Remove(this);
				par = p;
				if (p != null) p.kids.Add(this);
			});
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			var ps = par == null ? Vector3.one : par.lossyScale;
			ls = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
		}
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }

		// Finds a child by name, or by a path such as "a/b" through the children.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/'))
			{
				Transform found = null;
				foreach (var k in t.kids) if (k.go.name == part) { found = k; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		// A missing target is passed over, as in the engine.
		public void LookAt(Transform target) { if (target) LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		// Puts another transform (a RectTransform) in this one's place on the object.
		internal void Replace(Transform t)
		{
			t.lp = lp; t.lr = lr; t.ls = ls; t.par = par; t.kids = kids;
			foreach (var k in kids) k.par = t;
			if (par != null) par.kids[par.kids.IndexOf(this)] = t;
			go.comps[go.comps.IndexOf(this)] = t;
			go.tr = t;
			destroyed = true;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		/// <summary>
		/// Here anchoredPosition is just localPosition's x and y, while in Unity it is measured
		/// from the anchor reference point, not from the parent's origin.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
