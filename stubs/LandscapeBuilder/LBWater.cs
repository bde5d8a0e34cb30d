// Stand-in for Landscape Builder (outside code): the water added to a landscape, its parameters, and the operation that places a scaled copy of the water prefab under the landscape.
using UnityEngine;
using System.Collections.Generic;

public class LBWater {

	public enum WaterResizingMode {
		// The prefab is a flat plane, scaled on x and z.
		StandardAssets
	}
}

public class LBWaterParameters {
	public LBLandscape landscape;
	public GameObject landscapeGameObject;
	// Centre of the water; waterHeight is added to its y.
	public Vector3 waterPosition;
	// Width (x) and length (z) in metres.
	public Vector2 waterSize;
	public bool waterIsPrimary;
	public float waterHeight;
	public Transform waterPrefab;
	public bool keepPrefabAspectRatio;
	public LBWater.WaterResizingMode waterResizingMode = LBWater.WaterResizingMode.StandardAssets;
	public int waterMaxMeshThreshold;
	public Camera waterMainCamera;
	public List<Transform> waterCausticsPrefabList;
	public bool isRiver;
	public LBLighting lbLighting;
}

public static class LBWaterOperations {

	/// <summary>
	/// Places a copy of the water prefab under the landscape, centred at waterPosition raised by
	/// waterHeight and scaled to waterSize on x and z, and counts it in waterCount. Null when
	/// there is no prefab.
	/// </summary>
	public static LBWater AddWaterToScene (LBWaterParameters parameters, ref int waterCount) {
		if (parameters == null || parameters.waterPrefab == null)
			return null;

		Transform water = Object.Instantiate(parameters.waterPrefab);
		if (parameters.landscapeGameObject != null)
			water.parent = parameters.landscapeGameObject.transform;

		water.position = new Vector3(parameters.waterPosition.x, parameters.waterPosition.y + parameters.waterHeight, parameters.waterPosition.z);
		water.localScale = new Vector3(parameters.waterSize.x, water.localScale.y, parameters.waterSize.y);

		waterCount++;
		return new LBWater();
	}
}
