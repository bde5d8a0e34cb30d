// Stand-in for Time of Day (outside code): the weather kinds a sky can have.
public enum TOD_WeatherType {
	Clear,
	Storm,
	Fog
}
