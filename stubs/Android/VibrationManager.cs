// Stand-in for the Android vibration helper (outside code): records each vibration asked for instead of shaking a device.
using System.Collections.Generic;

public static class VibrationManager {

	private static List<int> vibrations;

	// Every Vibrate argument so far, oldest first.
	public static List<int> Vibrations {
		get {
			if (vibrations == null)
				vibrations = new List<int>();
			return vibrations;
		}
	}

	public static void Vibrate (int strength) {
		Vibrations.Add(strength);
	}
}
