// Stand-in for Landscape Builder (outside code): the landscape's size, start and layer lists, and the lookup of the child terrain that touches a terrain's edge.
using UnityEngine;
using System.Collections.Generic;

public class LBLandscape : MonoBehaviour {

	// Width (x) and length (z) in metres.
	public Vector2 size = Vector2.one * 2000f;
	public List<LBLayer> topographyLayersList = new List<LBLayer>();
	public List<LBTerrainTexture> terrainTexturesList = new List<LBTerrainTexture>();

	// The landscape's corner in the world: its own position.
	public Vector3 start {
		get { return transform.position; }
	}

	/// <summary>
	/// The child terrain that shares the given edge of terrain, corner to corner: LEFT is -x,
	/// RIGHT +x, BOTTOM -z, TOP +z, in any letter case. Null when no child terrain lies there.
	/// </summary>
	public Terrain GetTerrainNeighbour (Terrain terrain, string edge) {
		if (terrain == null || terrain.terrainData == null || edge == null)
			return null;
		Vector3 p = terrain.transform.position;
		Vector3 s = terrain.terrainData.size;
		string side = edge.ToUpper();
		Terrain[] terrains = gameObject.GetComponentsInChildren<Terrain>();
		for (int i = 0; i < terrains.Length; i++) {
			Terrain other = terrains[i];
			if (other == terrain || other.terrainData == null)
				continue;
			Vector3 q = other.transform.position;
			Vector3 r = other.terrainData.size;
			bool touches = false;
			if (side == "LEFT")
				touches = Near(q.x + r.x, p.x) && Near(q.z, p.z);
			else if (side == "RIGHT")
				touches = Near(p.x + s.x, q.x) && Near(q.z, p.z);
			else if (side == "BOTTOM")
				touches = Near(q.z + r.z, p.z) && Near(q.x, p.x);
			else if (side == "TOP")
				touches = Near(p.z + s.z, q.z) && Near(q.x, p.x);
			if (touches)
				return other;
		}
		return null;
	}

	static bool Near (float a, float b) {
		return System.Math.Abs(a - b) < 0.01f;
	}
}
