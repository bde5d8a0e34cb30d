using UnityEngine;

/// <summary>
/// Fade a particle system in or out based on the time of day.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class ParticleAtNight : MonoBehaviour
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
    /// lerpTime runs from 0 to 1; particleEmission is the full emission rate taken at the first enable.
    /// </summary>
    private float lerpTime;
    private ParticleSystem particleComponent;
    private float particleEmission;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        // Taken at the first enable only, as later it may be faded.
        if (!particleComponent)
        {
            particleComponent = GetComponent<ParticleSystem>();
            particleEmission = particleComponent.emissionRate;
        }
    }

    protected void Update()
    {
        int dir = sky.IsNight ? 1 : -1;
        // Fades emission in at night and out by day over fadeTime seconds.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);

        particleComponent.emissionRate = Mathf.Lerp(0.0f, particleEmission, lerpTime);
    }
}
