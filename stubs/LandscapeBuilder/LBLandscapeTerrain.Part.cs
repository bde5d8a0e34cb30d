// Stand-in for Landscape Builder (outside code): the other half of LBLandscapeTerrain, its shared statics and the heightmap steps (noise layers, a mask; texturing is not done here).
using UnityEngine;
using System.Collections.Generic;

public partial class LBLandscapeTerrain {

	// A world position (x, z) being looked up while stitching.
	static Vector2 coords;
	// The resolution of the heightmap last worked on.
	static int heightmapResolution;
	// A height being worked on (GetTerrainHeightRange).
	static float height;

	/// <summary>
	/// Fills the terrain's heightmap (0-1) from the layers' noise, sampled at each point's
	/// position within the landscape so neighbouring terrains meet. A base layer adds heightScale
	/// times its noise, an additive layer heightScale times its additiveCurve of the noise.
	/// </summary>
	public static TerrainData HeightmapFromLayers (LBLandscape landscape, TerrainData tData, Vector3 terrainPos, Vector2 landscapeSize, Vector3 landscapePos, List<LBLayer> layers) {
		heightmapResolution = tData.heightmapResolution;
		Vector3 size = tData.size;
		float[,] heights = new float[heightmapResolution, heightmapResolution];
		for (int z = 0; z < heightmapResolution; z++) {
			for (int x = 0; x < heightmapResolution; x++) {
				float lx = terrainPos.x - landscapePos.x + size.x * x / (heightmapResolution - 1);
				float lz = terrainPos.z - landscapePos.z + size.z * z / (heightmapResolution - 1);
				float h = 0f;
				for (int l = 0; l < layers.Count; l++) {
					LBLayer layer = layers[l];
					// Each layer reads its own stretch of the noise.
					float n = Noise(lx / layer.noiseTileSize + 17.3f * l, lz / layer.noiseTileSize + 31.7f * l, layer.octaves);
					if (layer.type == LBLayer.LayerType.PerlinAdditive) {
						if (layer.removeBaseNoise)
							n = Mathf.Clamp01(2f * n - 1f);
						AnimationCurve curve = layer.additiveCurve != null ? layer.additiveCurve : LBLayer.CreateAdditiveCurve(layer.additiveAmount);
						h += layer.heightScale * curve.Evaluate(n);
					} else {
						h += layer.heightScale * n;
					}
				}
				heights[z, x] = Mathf.Clamp01(h);
			}
		}
		tData.SetHeights(0, 0, heights);
		return tData;
	}

	/// <summary>
	/// Lowers the heights toward the landscape's rim: filterCurve turns the distance from the
	/// centre (offset by offset; 0 at the centre, 1 at the nearest side) into a mask, a mask
	/// below threshold counts as 0, and each height is multiplied by maskCurve of the mask.
	/// maskMode and maskBoost are taken but not used.
	/// </summary>
	public static TerrainData MaskedHeightmap (TerrainData tData, Vector3 terrainPos, Vector2 landscapeSize, Vector3 landscapePos, int maskMode, AnimationCurve filterCurve, float threshold, float maskBoost, Vector2 offset, AnimationCurve maskCurve) {
		heightmapResolution = tData.heightmapResolution;
		Vector3 size = tData.size;
		float[,] heights = tData.GetHeights(0, 0, heightmapResolution, heightmapResolution);
		float half = Mathf.Min(landscapeSize.x, landscapeSize.y) * 0.5f;
		for (int z = 0; z < heightmapResolution; z++) {
			for (int x = 0; x < heightmapResolution; x++) {
				float dx = terrainPos.x - landscapePos.x + size.x * x / (heightmapResolution - 1) - landscapeSize.x * 0.5f - offset.x;
				float dz = terrainPos.z - landscapePos.z + size.z * z / (heightmapResolution - 1) - landscapeSize.y * 0.5f - offset.y;
				float mask = filterCurve.Evaluate(Mathf.Clamp01(new Vector3(dx, 0f, dz).magnitude / half));
				if (mask < threshold)
					mask = 0f;
				heights[z, x] = Mathf.Clamp01(heights[z, x] * maskCurve.Evaluate(mask));
			}
		}
		tData.SetHeights(0, 0, heights);
		return tData;
	}

	// No splat painting here: the terrain keeps its data as it is.
	public static TerrainData TextureTerrain (TerrainData tData, List<LBTerrainTexture> textures, Vector3 terrainPos, Vector2 landscapeSize, Vector3 landscapePos, bool showErrors) {
		return tData;
	}

	// Perlin noise summed over octaves, each twice as fine and half as strong, kept within 0-1.
	static float Noise (float x, float z, int octaves) {
		float sum = 0f, amplitude = 1f, total = 0f, frequency = 1f;
		for (int o = 0; o < octaves; o++) {
			sum += amplitude * Mathf.PerlinNoise(x * frequency, z * frequency);
			total += amplitude;
			amplitude *= 0.5f;
			frequency *= 2f;
		}
		return total > 0f ? Mathf.Clamp01(sum / total) : 0f;
	}
}
