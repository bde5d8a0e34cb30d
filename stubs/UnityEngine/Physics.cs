// Stand-in for the Unity engine: rigid bodies, colliders and ray casts (plain: drag, no gravity, no collision response).
using System;

namespace UnityEngine {
	public sealed class Rigidbody : Component {
		public Vector3 velocity { get; set; }
		// Radians per second about a world axis, as in the engine.
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool freezeRotation { get; set; }
		public float mass { get; set; } = 1f;
		// Each fixed step velocity loses drag x step of itself, as in the engine.
		public float drag { get; set; }

		public void AddForce(Vector3 force) {
			velocity += force / mass * Time.fixedDeltaTime;
		}

		public void MovePosition(Vector3 position) {
			transform.position = position;
		}

		public void MoveRotation(Quaternion rot) {
			transform.rotation = rot;
		}
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider {
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
	}

	public sealed class MeshCollider : Collider {
		public Mesh sharedMesh { get; set; }
	}

	public sealed class TerrainCollider : Collider {
		public TerrainData terrainData { get; set; }
	}

	public struct RaycastHit {
		public float distance { get; set; }
		public Collider collider { get; set; }

		// As in the engine: the Transform of the Rigidbody the hit collider belongs to, else the collider's own.
		public Transform transform {
			get {
				if (collider == null) return null;
				for (Transform t = collider.transform; t != null; t = t.parent) {
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body.transform;
				}
				return collider.transform;
			}
		}
	}

	public class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		// Nearest enabled BoxCollider on an active object whose layer is in layerMask, against its oriented world box.
		// A ray that starts inside a box does not hit that box, as in the engine.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (BoxCollider box in Host.All<BoxCollider>()) {
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 scale = box.transform.lossyScale;
				Quaternion rot = box.transform.rotation;
				Quaternion inv = Quaternion.Inverse(rot);
				Vector3 center = box.transform.position + rot * Vector3.Scale(box.center, scale);
				Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
				Vector3 o = inv * (origin - center);
				Vector3 d = inv * dir;
				float enter, exit;
				if (!Slab(o.x, d.x, Math.Abs(half.x), out enter, out exit, float.NegativeInfinity, float.PositiveInfinity)) continue;
				if (!Slab(o.y, d.y, Math.Abs(half.y), out enter, out exit, enter, exit)) continue;
				if (!Slab(o.z, d.z, Math.Abs(half.z), out enter, out exit, enter, exit)) continue;
				if (enter < 0f || enter > maxDistance) continue;
				if (found && enter >= hitInfo.distance) continue;
				found = true;
				hitInfo.distance = enter;
				hitInfo.collider = box;
			}
			return found;
		}

		// Narrows [enter, exit] to the part of the line o + t*d with |coordinate| <= h; false when it is empty.
		static bool Slab(float o, float d, float h, out float enter, out float exit, float lo, float hi) {
			enter = lo;
			exit = hi;
			if (Math.Abs(d) < 1e-8f) return Math.Abs(o) <= h;
			float t1 = (-h - o) / d, t2 = (h - o) / d;
			if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
			enter = Math.Max(lo, t1);
			exit = Math.Min(hi, t2);
			return enter <= exit;
		}

		// Called by the core once per fixed step, after FixedUpdate: moves each enabled non-kinematic body.
		internal static void Step(float dt) {
			foreach (Rigidbody body in Host.All<Rigidbody>()) {
				if (body.isKinematic) continue;
				body.velocity *= Mathf.Clamp01(1f - body.drag * dt);
				Transform t = body.transform;
				t.position += body.velocity * dt;
				Vector3 w = body.angularVelocity;
				float angle = w.magnitude * dt * Mathf.Rad2Deg;
				if (!body.freezeRotation && angle > 0f)
					t.rotation = Quaternion.AngleAxis(angle, w.normalized) * t.rotation;
			}
		}
	}
}
