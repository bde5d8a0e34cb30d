using UnityEngine;

/// <summary>
/// Enables or disables a component based on the time of day.
/// </summary>
[RequireComponent(typeof(Light))]
public class LightAtDay : MonoBehaviour
{
    /// <summary>
    /// Sky instance.
    /// </summary>
    public TOD_Sky sky;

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
        int dir = sky.IsDay ? 1 : -1;
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);

        lightComponent.intensity = Mathf.Lerp(0.0f, lightIntensity, lerpTime);
        // Switches the light off once it reaches zero, so an unlit light costs no rendering.
        lightComponent.enabled = lightComponent.intensity > 0.0f;
    }
}
