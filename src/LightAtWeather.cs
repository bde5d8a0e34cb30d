using UnityEngine;

/// <summary>
/// Enables or disables a component based on a given weather type.
/// </summary>
[RequireComponent(typeof(Light))]
public class LightAtWeather : MonoBehaviour
{
    /// <summary>
    /// Sky instance.
    /// </summary>
    public TOD_Sky sky;

    /// <summary>
    /// Weather type to react upon.
    /// </summary>
    public TOD_WeatherType type;

    /// <summary>
    /// Fade time when switching.
    /// </summary>
    public float fadeTime = 1.0f;

    /// <summary>
    /// lerpTime runs from 0 to 1; lightIntensity is the full intensity taken at the first enable.
    /// </summary>
    private float lerpTime;
    private Light lightComponent;
    private float lightIntensity;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        // Taken at the first enable only, as later it may be faded.
        if (!lightComponent)
        {
            lightComponent = GetComponent<Light>();
            lightIntensity = lightComponent.intensity;
        }
    }

    protected void Update()
    {
        // Fades toward full intensity while the weather matches type and toward zero otherwise,
        // over fadeTime seconds.
        int dir = (sky.Components.Weather.Weather == type) ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);

        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }
}
