using UnityEngine;

/// <summary>
/// Makes a renderer component visible for a given weather type.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class RenderAtWeather : MonoBehaviour
{
    /// <summary>
    /// Sky instance.
    /// </summary>
    public TOD_Sky sky;

    /// <summary>
    /// Weather type to react upon.
    /// </summary>
    public TOD_WeatherType type;

    private Renderer rendererComponent;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        rendererComponent = GetComponent<Renderer>();
    }

    protected void Update()
    {
        // Switches at once with no fade; visible only while the current weather equals type.
        rendererComponent.enabled = (sky.Components.Weather.Weather == type);
    }
}
