using UnityEngine;

/// <summary>
/// Makes a renderer component visible during the night.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class RenderAtNight : MonoBehaviour
{
    /// <summary>
    /// Sky instance.
    /// </summary>
    public TOD_Sky sky;

    private Renderer rendererComponent;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        rendererComponent = GetComponent<Renderer>();
    }

    protected void Update()
    {
        // Switches at once with no fade, checked every frame.
        rendererComponent.enabled = sky.IsNight;
    }
}
