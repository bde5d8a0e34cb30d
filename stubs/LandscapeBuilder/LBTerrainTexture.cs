// Stand-in for Landscape Builder (outside code): the settings of one terrain texture; nothing paints with them here.
using UnityEngine;

public class LBTerrainTexture {

	public enum TexturingMode {
		Inclination
	}

	public Texture2D texture;
	public Texture2D normalMap;
	public Vector2 tileSize = Vector2.one * 25f;
	public float minInclination = 0f;
	public float maxInclination = 90f;
	public bool useNoise = false;
	public float noiseTileSize = 100f;
	public TexturingMode texturingMode = TexturingMode.Inclination;
}
