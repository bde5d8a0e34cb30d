/*
 * Sets the pixel light count, and outside the garage the ambient sky color. In the garage, preset
 * 0 turns pixel lights off each time the object is enabled.
 */
using UnityEngine;

public class changeLightCount : MonoBehaviour {
	public bool Garage;
	public int lightCount;
	public Color Ambient;
	void Awake () {
		if (!Garage) {
			RenderSettings.ambientSkyColor = Ambient;
			QualitySettings.pixelLightCount = lightCount;
		}
	}
	void OnEnable () 
	{
		if (Garage) {
			if (GlobalSettings.presets.value == 0) {
				QualitySettings.pixelLightCount = 0;
			} else {
				QualitySettings.pixelLightCount = lightCount;
			}
		} else {
			QualitySettings.pixelLightCount = lightCount;
		}
	}
}
