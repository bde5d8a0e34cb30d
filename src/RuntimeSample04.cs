/*
 * Builds a grid of Unity terrains under this GameObject in Awake, then shapes, waters and paints
 * them through the LBLandscape component on the same object. Tiles are created first, then each
 * tile's heightmap is generated from three preset topography layers and optionally masked, one
 * water plane is added for the whole landscape, and two textures are applied by slope. The layer
 * and texture lists are stored on the landscape before the per-tile calls that receive them.
 */
using UnityEngine;
using System.Collections.Generic;

public class RuntimeSample04 : MonoBehaviour {
	/// <summary>
	/// X and Y map to world X and Z. Tiles are 2000 units square, so 4000 gives a 2 by 2 grid,
	/// while 5000 gives 3 by 3 tiles covering 6000.
	/// </summary>
	public Vector2 landscapeSize = Vector2.one * 4000.0f;
	
	public Texture2D grassHillTexture;
	public Texture2D grassHillNormalMap;
	public Texture2D rockLayeredTexture;
	public Texture2D rockLayeredNormalMap;

	/// <summary>
	/// When true, each tile's layered heightmap is passed through MaskedHeightmap before texturing.
	/// </summary>
	public bool IsMaskingOn = false;
	
	public float waterHeight = 398.0f;
	public Transform waterPrefab;
	
	private LBLandscape landscape;
	private List<Terrain> terrainsList;
	
	void Awake() {
		
		float processTimeStart = Time.realtimeSinceStartup;
		
		landscape = GetComponent<LBLandscape>();
		// Without LBLandscape, Awake returns before any terrain is created.
		if(landscape == null) {
			Debug.Log("Cannot find LBLandscape script attached to Runtime gameobject");
			return;
		}
		landscape.size = landscapeSize;
		
		// prepare terrain objects
		var c = 0;
		terrainsList = new List<Terrain>();
		// The step matches the 2000-unit tile size. With 4000, x and z each take 0 and 2000, so
		// four terrains are named 000 to 003, with z varying fastest.
		for(float x = 0.0f; x < landscapeSize.x - 1.0f; x += 2000.0f) {
			for(float z = 0.0f; z < landscapeSize.y - 1.0f; z += 2000) {
				GameObject go = new GameObject("Runtime Terrain " + (c++).ToString("000"));
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(x, 0, z);
				Terrain terrain = go.AddComponent<Terrain>();
				terrain.heightmapPixelError = 1.0f;
				terrain.basemapDistance = 5000.0f;
				terrain.treeDistance = 5000.0f;
				terrain.treeBillboardDistance = 100.0f;
				terrain.detailObjectDistance = 150.0f;
				terrain.treeCrossFadeLength = 25.0f;
				
				TerrainData terrainData = new TerrainData();
				// Unity heightmap resolutions take the form 2^n + 1, and 513 is 2^9 + 1.
				terrainData.heightmapResolution = 513;
				terrainData.size = Vector3.one * 2000.0f;
				terrain.terrainData = terrainData;
				
				// The collider shares the terrain's TerrainData, so later heightmap changes to
				// that data also reach physics.
				TerrainCollider collider = go.AddComponent(typeof(TerrainCollider)) as TerrainCollider;
				collider.terrainData = terrainData;
				
				terrainsList.Add(terrain);
			}
		}
		
		// mask
		float threshold = 0.0f;			// 0.0 is default
		// These mask settings are only read when IsMaskingOn is true.
		float maskBoost = 10000.0f;		// 10000.0 is default
		float x_off = 0.0f;
		float y_off = 0.0f;
		AnimationCurve filterCurve = new AnimationCurve();
		var i = filterCurve.AddKey(0.0f, 1.0f);
		i = filterCurve.AddKey(0.529f, 0.959f);
		i = filterCurve.AddKey(1.0f, 0.0f);
		// Unity's keys property returns a copy, so the tangent edits only take effect once the
		// curve is rebuilt from this array.
		Keyframe[] keyFrames = filterCurve.keys;
		keyFrames[0].inTangent = 0.0f;
		keyFrames[0].outTangent = 0.0f;
		keyFrames[1].inTangent = -0.25f;
		keyFrames[1].outTangent = -0.25f;
		keyFrames[2].inTangent = 0.0f;
		keyFrames[2].outTangent = 0.0f;
		filterCurve = new AnimationCurve(keyFrames);
		AnimationCurve maskCurve = AnimationCurve.Linear(0.0f, 0.5f, 1.0f, 1.0f);
		
		
		// apply height
		landscape.topographyLayersList = new List<LBLayer>();
		if (landscape.topographyLayersList != null) {
			LBLayer layer = new LBLayer();
			if (layer != null) {
				layer = LBLayer.SetLayerFromPreset(LBLayer.LayerPreset.DesertFloorBase);
				landscape.topographyLayersList.Add(layer);
			}
			
			layer = new LBLayer();
			if (layer != null) {
				layer = LBLayer.SetLayerFromPreset(LBLayer.LayerPreset.RollingHillsBase);
				layer.type = LBLayer.LayerType.PerlinAdditive;
				layer.removeBaseNoise = true;
				layer.heightScale = 0.35f;
				layer.additiveAmount = 0.95f;
				layer.additiveCurve = LBLayer.CreateAdditiveCurve(layer.additiveAmount);
				landscape.topographyLayersList.Add(layer);
			}
			
			layer = new LBLayer();
			if (layer != null) {
				layer = LBLayer.SetLayerFromPreset(LBLayer.LayerPreset.HillsDetail);
				landscape.topographyLayersList.Add(layer);
			}
		}
		
		// Each tile passes its world position and the full landscape size, so the layers are
		// sampled in landscape coordinates rather than per tile.
		for (int t = 0; t < terrainsList.Count && landscape.topographyLayersList != null; t++) {
			// apply height
			terrainsList[t].terrainData = LBLandscapeTerrain.HeightmapFromLayers(landscape, terrainsList[t].terrainData, terrainsList[t].transform.position, landscapeSize, landscape.transform.position, landscape.topographyLayersList);
			
			// apply mask
			if (IsMaskingOn) {
				// This call uses transform.position where the height call used
				// landscape.transform.position. Both refer to this GameObject, because landscape
				// came from GetComponent.
				terrainsList[t].terrainData = LBLandscapeTerrain.MaskedHeightmap(terrainsList[t].terrainData,
					terrainsList[t].transform.position, landscapeSize, transform.position, 1, filterCurve, threshold, maskBoost, new Vector2(x_off, y_off), maskCurve);
			}
		}
		
		// apply water
		int currentCountWater = 0;
		// The water spans twice the landscape and is centred on it. For 4000 by 4000 this gives
		// 8000 by 8000 water centred at start plus (2000, 0, 2000).
		var waterSize = new Vector2(landscape.size.x * 2.0f, landscape.size.y * 2.0f);
		var waterPosition = landscape.start + 0.5f * new Vector3(landscape.size.x, 0.0f, landscape.size.y);
		var parameters = new LBWaterParameters {
			landscape = landscape,
			landscapeGameObject = landscape.gameObject,
			waterPosition = waterPosition,
			waterSize = waterSize,
			waterIsPrimary = true,
			waterHeight = waterHeight,
			waterPrefab = waterPrefab,
			keepPrefabAspectRatio = true,
			waterResizingMode = LBWater.WaterResizingMode.StandardAssets,
			waterMaxMeshThreshold = 5000,
			waterMainCamera = Camera.main,
			waterCausticsPrefabList = null,
			isRiver = false,
			lbLighting = FindObjectOfType<LBLighting>()
		};
		
		// currentCountWater is passed by reference, so the call can update it.
		var waterInstance = LBWaterOperations.AddWaterToScene(parameters, ref currentCountWater);
		if (waterInstance == null) {
			// A null result only logs a warning, and texturing still runs.
			Debug.LogWarning("Could not add water to scene");
		}
		
		// apply texturing
		landscape.terrainTexturesList = new List<LBTerrainTexture>();
		
		// add texture
		LBTerrainTexture terrainTexture = new LBTerrainTexture();
		terrainTexture.texture = grassHillTexture;
		terrainTexture.normalMap = grassHillNormalMap;
		terrainTexture.tileSize = Vector2.one * 25.0f;
		terrainTexture.minInclination = 0.0f;
		// The grass range of 0 to 45 degrees overlaps the rock range of 30 to 90 degrees, so
		// slopes between 30 and 45 degrees qualify for both textures.
		terrainTexture.maxInclination = 45.0f;
		terrainTexture.useNoise = true;
		terrainTexture.noiseTileSize = 100.0f;
		terrainTexture.texturingMode = LBTerrainTexture.TexturingMode.Inclination;
		
		landscape.terrainTexturesList.Add(terrainTexture);
		
		// add texture
		terrainTexture = new LBTerrainTexture();
		terrainTexture.texture = rockLayeredTexture;
		terrainTexture.normalMap = rockLayeredNormalMap;
		terrainTexture.tileSize = Vector2.one * 100.0f;
		terrainTexture.minInclination = 30.0f;
		terrainTexture.maxInclination = 90.0f;
		terrainTexture.useNoise = true;
		terrainTexture.noiseTileSize = 100.0f;
		terrainTexture.texturingMode = LBTerrainTexture.TexturingMode.Inclination;
		
		landscape.terrainTexturesList.Add(terrainTexture);
		
		// Texturing runs after every tile's heightmap has been set and replaces each tile's
		// TerrainData with the call's result.
		for (var t = 0; t < terrainsList.Count; t++) {
			terrainsList[t].terrainData = LBLandscapeTerrain.TextureTerrain(terrainsList[t].terrainData, landscape.terrainTexturesList, terrainsList[t].transform.position, landscapeSize, transform.position, false);
		}
		
		// print time
		Debug.Log("Time taken to generate landscape: " + (Time.realtimeSinceStartup - processTimeStart).ToString("00.00") + " seconds.");
	}
}
