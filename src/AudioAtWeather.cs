using UnityEngine;

/// <summary>
/// Fade an audiosource in or out based on a weather type.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioAtWeather : MonoBehaviour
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
    /// lerpTime runs from 0 to 1; audioVolume is the full volume taken at the first enable, so
    /// changes made to it later are lost.
    /// </summary>
    private float lerpTime;
    private AudioSource audioComponent;
    private float audioVolume;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        // Taken at the first enable only, as later it may be faded.
        if (!audioComponent)
        {
            audioComponent = GetComponent<AudioSource>();
            audioVolume = audioComponent.volume;
        }

        // Mutes at once when another weather is active, so the sound never starts loud; in its
        // own weather it starts full.
        if(sky.Components.Weather.Weather != type)
            audioComponent.volume = 0.0f;
        else
            lerpTime = 1.0f;
    }

    protected void Update()
    {
        int dir = (sky.Components.Weather.Weather == type) ? 1 : -1;
        // Fades in while the weather matches type and out otherwise; fadeTime must not be zero.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);

        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
    }
}
