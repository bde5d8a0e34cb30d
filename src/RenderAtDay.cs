using UnityEngine;

/// <summary>
/// Makes a renderer component visible during the day.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class RenderAtDay : MonoBehaviour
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
        rendererComponent.enabled = sky.IsDay;
    }
}
