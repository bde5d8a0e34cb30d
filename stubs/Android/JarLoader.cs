// Stand-in for the Android device bridge (outside code): the screen density in dpi, which the host sets (160 at first).
public static class JarLoader {

	// The host sets this to act as another device, e.g. 320 for a double-density screen; 0 means unset (160).
	public static int density;

	public static int GetDensity () {
		return density > 0 ? density : 160;
	}
}
