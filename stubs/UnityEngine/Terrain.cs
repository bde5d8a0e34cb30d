// Stand-in for the Unity engine: terrains with a real heightmap (no rendering, no detail or texture layers).
using System;

namespace UnityEngine {
	// Heights are stored normalised (0..1) in a res x res grid indexed [z, x]; size is the world size,
	// independent of the resolution here (defaults: 33 samples, 1000 x 600 x 1000).
	public sealed class TerrainData : Object {
		float[,] heights = new float[33, 33];

		public Vector3 size { get; set; } = new Vector3(1000f, 600f, 1000f);

		// Setting it starts a new, flat heightmap.
		public int heightmapResolution {
			get { return heights.GetLength(0); }
			set { heights = new float[value, value]; }
		}

		// World size of one heightmap cell in x and z, and the full height in y.
		public Vector3 heightmapScale {
			get {
				int cells = heightmapResolution - 1;
				return new Vector3(size.x / cells, size.y, size.z / cells);
			}
		}

		public float[,] GetHeights(int xBase, int yBase, int width, int height) {
			float[,] result = new float[height, width];
			for (int z = 0; z < height; z++)
				for (int x = 0; x < width; x++)
					result[z, x] = heights[yBase + z, xBase + x];
			return result;
		}

		public void SetHeights(int xBase, int yBase, float[,] heights) {
			for (int z = 0; z < heights.GetLength(0); z++)
				for (int x = 0; x < heights.GetLength(1); x++)
					this.heights[yBase + z, xBase + x] = Mathf.Clamp01(heights[z, x]);
		}

		public void SetHeightsDelayLOD(int xBase, int yBase, float[,] heights) {
			SetHeights(xBase, yBase, heights);
		}

		// Height of sample (x, y) in world units.
		public float GetHeight(int x, int y) {
			return heights[y, x] * size.y;
		}

		// x and y are normalised (0..1) across the terrain; bilinear between the samples, in world units.
		public float GetInterpolatedHeight(float x, float y) {
			int cells = heightmapResolution - 1;
			if (cells < 1) return heights[0, 0] * size.y;
			float fx = Mathf.Clamp01(x) * cells, fz = Mathf.Clamp01(y) * cells;
			int x0 = Math.Min((int)fx, cells - 1), z0 = Math.Min((int)fz, cells - 1);
			float tx = fx - x0, tz = fz - z0;
			float near = heights[z0, x0] + (heights[z0, x0 + 1] - heights[z0, x0]) * tx;
			float far = heights[z0 + 1, x0] + (heights[z0 + 1, x0 + 1] - heights[z0 + 1, x0]) * tx;
			return (near + (far - near) * tz) * size.y;
		}
	}

	public sealed class Terrain : Behaviour {
		public TerrainData terrainData { get; set; }
		public float basemapDistance { get; set; } = 1000f;
		public float detailObjectDistance { get; set; } = 80f;
		public float heightmapPixelError { get; set; } = 5f;
		public float treeBillboardDistance { get; set; } = 50f;
		public float treeCrossFadeLength { get; set; } = 5f;
		public float treeDistance { get; set; } = 5000f;

		public Terrain leftNeighbor { get; private set; }
		public Terrain topNeighbor { get; private set; }
		public Terrain rightNeighbor { get; private set; }
		public Terrain bottomNeighbor { get; private set; }

		public void SetNeighbors(Terrain left, Terrain top, Terrain right, Terrain bottom) {
			leftNeighbor = left;
			topNeighbor = top;
			rightNeighbor = right;
			bottomNeighbor = bottom;
		}
	}
}
