// Stand-in for Landscape Builder (outside code): a topography layer of Perlin noise, its presets and the curve an additive layer is shaped by.
using UnityEngine;

public class LBLayer {

	public enum LayerPreset {
		DesertFloorBase,
		RollingHillsBase,
		HillsDetail
	}

	public enum LayerType {
		// Adds heightScale times the noise.
		PerlinBase,
		// Adds heightScale times additiveCurve of the noise.
		PerlinAdditive
	}

	public LayerType type = LayerType.PerlinBase;
	// Metres covered by one unit of noise, and how many finer octaves are summed.
	public float noiseTileSize = 1000f;
	public int octaves = 4;
	// Share of the terrain's height (0-1) the layer can reach.
	public float heightScale = 0.2f;
	public float additiveAmount = 1f;
	public AnimationCurve additiveCurve;
	// Drops the lower half of the noise, so the layer raises ground only where the noise peaks.
	public bool removeBaseNoise = false;

	public static LBLayer SetLayerFromPreset (LayerPreset preset) {
		LBLayer layer = new LBLayer();
		switch (preset) {
		case LayerPreset.DesertFloorBase:
			// A wide, low floor.
			layer.type = LayerType.PerlinBase;
			layer.noiseTileSize = 2000f;
			layer.octaves = 3;
			layer.heightScale = 0.3f;
			break;
		case LayerPreset.RollingHillsBase:
			layer.type = LayerType.PerlinBase;
			layer.noiseTileSize = 1000f;
			layer.octaves = 4;
			layer.heightScale = 0.3f;
			break;
		case LayerPreset.HillsDetail:
			// Small bumps on top of the layers below.
			layer.type = LayerType.PerlinAdditive;
			layer.noiseTileSize = 200f;
			layer.octaves = 5;
			layer.heightScale = 0.03f;
			break;
		}
		layer.additiveCurve = CreateAdditiveCurve(layer.additiveAmount);
		return layer;
	}

	// Maps noise 0-1 straight onto 0-amount.
	public static AnimationCurve CreateAdditiveCurve (float amount) {
		return AnimationCurve.Linear(0f, 0f, 1f, amount);
	}
}
