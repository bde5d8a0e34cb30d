// Stand-in for Time of Day (outside code): moves the sky's hour on while ProgressTime is set, one full day per DayLengthInMinutes.
using UnityEngine;

public class TOD_Time : MonoBehaviour {

	public bool ProgressTime = true;
	public float DayLengthInMinutes = 30f;

	void Update () {
		if (!ProgressTime || DayLengthInMinutes <= 0f)
			return;
		// The sky on this object, else the scene's sky.
		TOD_Sky sky = GetComponent<TOD_Sky>();
		if (sky == null)
			sky = TOD_Sky.Instance;
		if (sky == null)
			return;
		// E.g. a 24-minute day moves the hour on by 1 every 60 s.
		float hour = sky.Cycle.Hour + Time.deltaTime * 24f / (DayLengthInMinutes * 60f);
		while (hour >= 24f)
			hour -= 24f;
		sky.Cycle.Hour = hour;
	}
}
