using UnityEngine;

/// <summary>
/// Fade an audiosource in or out based on the time of day.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioAtNight : MonoBehaviour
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
    /// lerpTime runs from 0 to 1 and sets the fade; audioVolume is the full volume taken at the
    /// first enable.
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

        // Starting at 0 avoids a full-volume frame by day before the fade; at night it starts full.
        if(!sky.IsNight)
            audioComponent.volume = 0.0f;
        else
            lerpTime = 1.0f;
    }

    protected void Update()
    {
        int dir = sky.IsNight ? 1 : -1;
        // Example: with fadeTime 2, each second adds or removes 0.5, so a full fade takes 2
        // seconds.
        lerpTime = Mathf.Clamp01(lerpTime + dir * Time.deltaTime / fadeTime);

        audioComponent.volume = Mathf.Lerp(0.0f, audioVolume, lerpTime);
    }
}
