using UnityEngine;
/// <summary>
/// Time-of-Day extension. Sets the sky's date and time to the device clock when enabled.
/// </summary>
public class DeviceTime : MonoBehaviour
{
    /// <summary>
    /// Sky instance.
    /// </summary>
    public TOD_Sky sky;

    protected void OnEnable()
    {
        if (!sky)
            sky = TOD_Sky.Instance;

        // Only runs on enable; the sky then runs its own cycle from the device's clock time.
        sky.Cycle.DateTime = System.DateTime.Now;
    }
}
