// Stand-in for the Unity engine: renderers, materials, meshes, cameras, lights, particles, gizmos and screen/quality settings (nothing is drawn).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Material : Object {
		public Color color { get; set; } = Color.white;
		public int renderQueue { get; set; } = 2000;

		public Material() { }
	}

	// material and materials[0] are one slot; the stand-in hands out the assigned materials themselves (no per-renderer copies).
	public class Renderer : Component {
		Material[] slots = new Material[1];

		public bool enabled { get; set; } = true;
		// Set by the host (whether any camera sees the renderer); true at first.
		public bool isVisible { get; set; } = true;

		public Material material {
			get { return slots.Length > 0 ? slots[0] : null; }
			set {
				if (slots.Length == 0) slots = new Material[1];
				slots[0] = value;
			}
		}

		public Material[] materials {
			get { return (Material[])slots.Clone(); }
			set { slots = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class Mesh : Object {
		Vector3[] verts = new Vector3[0];
		Vector3[] norms = new Vector3[0];
		List<int[]> subMeshes = new List<int[]> { new int[0] };

		public Mesh() { }

		// The copy MeshFilter.mesh makes so that the object gets its own instance.
		internal Mesh(Mesh source) {
			name = source.name + " (Instance)";
			verts = (Vector3[])source.verts.Clone();
			norms = (Vector3[])source.norms.Clone();
			subMeshes = source.subMeshes.ConvertAll(s => (int[])s.Clone());
		}

		// Arrays are handed out and taken in as copies, as in the engine.
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])norms.Clone(); } set { norms = (Vector3[])value.Clone(); } }

		public int subMeshCount {
			get { return subMeshes.Count; }
			set {
				while (subMeshes.Count > value) subMeshes.RemoveAt(subMeshes.Count - 1);
				while (subMeshes.Count < value) subMeshes.Add(new int[0]);
			}
		}

		public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }

		public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = (int[])triangles.Clone(); }
	}

	public sealed class MeshFilter : Component {
		Mesh current;
		bool own;

		public Mesh sharedMesh { get { return current; } set { current = value; own = false; } }

		// The first read replaces a shared mesh by this filter's own copy, so edits leave the shared asset alone.
		public Mesh mesh {
			get {
				if (current != null && !own) {
					current = new Mesh(current);
					own = true;
				}
				return current;
			}
			set { current = value; own = true; }
		}
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class Sprite : Object { }

	public sealed class Camera : Behaviour {
		public float farClipPlane { get; set; } = 1000f;
		public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		public float fieldOfView { get; set; } = 60f;

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main {
			get {
				foreach (Camera cam in Host.All<Camera>())
					if (cam.enabled && cam.tag == "MainCamera") return cam;
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Perspective projection from the camera's pose: x, y in 0..1 across the view, z the depth in world units.
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tanHalf = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3(0.5f + p.x / (p.z * tanHalf * aspect) / 2f, 0.5f + p.y / (p.z * tanHalf) / 2f, p.z);
		}
	}

	public sealed class Light : Behaviour {
		public float intensity { get; set; } = 1f;
	}

	public sealed class ParticleSystem : Component {
		public float emissionRate { get; set; } = 10f;
		public int maxParticles { get; set; } = 1000;
	}

	// Every draw is recorded in drawn as "<Kind> <values> <color>", e.g. "Line (0.0, 0.0, 0.0) (1.0, 0.0, 0.0) RGBA(1.000, 1.000, 1.000, 1.000)".
	public sealed class Gizmos {
		public static Color color { get; set; } = Color.white;
		public static List<string> drawn = new List<string>();

		public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("Line " + from + " " + to + " " + color); }
		public static void DrawSphere(Vector3 center, float radius) { drawn.Add("Sphere " + center + " " + Num(radius) + " " + color); }
		public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add("Cube " + center + " " + size + " " + color); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { drawn.Add("WireCube " + center + " " + size + " " + color); }

		static string Num(float f) { return f.ToString("F1", System.Globalization.CultureInfo.InvariantCulture); }
	}

	// width and height are set by the host.
	public sealed class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = -2;
	}

	// Read once from the machine (0 when unknown); the host may set other values.
	public sealed class SystemInfo {
		public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		public static int processorFrequency { get; set; } = ReadCpuMHz();

		static int ReadCpuMHz() {
			try {
				foreach (string line in File.ReadLines("/proc/cpuinfo")) {
					if (!line.StartsWith("cpu MHz")) continue;
					float mhz;
					if (float.TryParse(line.Substring(line.IndexOf(':') + 1).Trim(), System.Globalization.NumberStyles.Float,
						System.Globalization.CultureInfo.InvariantCulture, out mhz)) return (int)mhz;
				}
			} catch (IOException) {
			} catch (UnauthorizedAccessException) {
			}
			return 0;
		}
	}

	public sealed class QualitySettings : Object {
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
		public static int pixelLightCount { get; set; } = 4;
	}

	public sealed class RenderSettings : Object {
		public static bool fog { get; set; }
		public static float fogDensity { get; set; } = 0.01f;
		public static Color ambientSkyColor { get; set; }
	}
}
