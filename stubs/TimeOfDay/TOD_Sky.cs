// Stand-in for Time of Day (outside code): the sky's hour and date, day or night from the hour, and the current weather.
using UnityEngine;

public class TOD_Sky : MonoBehaviour {

	private static TOD_Sky instance;

	// The sky in the scene; found on first ask when a script wakes before the sky does.
	public static TOD_Sky Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType<TOD_Sky>();
			return instance;
		}
	}

	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	public TOD_Components Components = new TOD_Components();

	// Day runs from sunrise (inclusive) to sunset (exclusive), in hours.
	private const float SunriseHour = 6f;
	private const float SunsetHour = 18f;

	public bool IsDay {
		get { return Cycle.Hour >= SunriseHour && Cycle.Hour < SunsetHour; }
	}

	public bool IsNight {
		get { return !IsDay; }
	}

	void Awake () {
		instance = this;
	}
}

[System.Serializable]
public class TOD_CycleParameters {

	// Hour of the day, 0 up to 24.
	public float Hour = 12f;

	private System.DateTime date = new System.DateTime(2000, 1, 1);

	// The date with Hour as its time of day; setting it sets Hour.
	public System.DateTime DateTime {
		get { return date.Date.AddHours(Hour); }
		set {
			date = value.Date;
			Hour = (float)value.TimeOfDay.TotalHours;
		}
	}
}

[System.Serializable]
public class TOD_Components {
	public TOD_Weather Weather = new TOD_Weather();
}

[System.Serializable]
public class TOD_Weather {
	public TOD_WeatherType Weather = TOD_WeatherType.Clear;
}
