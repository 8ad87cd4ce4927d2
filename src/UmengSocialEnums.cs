/// <summary>
/// Leaderboard collection, time span, connection state and ad engine choices; every value is set
/// explicitly, each enum starting at zero.
/// </summary>
public enum UM_CollectionType
{
	FRIENDS = 0,
	GLOBAL = 1
}

public enum UM_TimeSpan
{
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2

}

public enum UM_ConnectionState
{
	UNDEFINED = 0,
	CONNECTING = 1,
	CONNECTED = 2,
	DISCONNECTED = 3
}
public enum UM_WP8AdEngineOprions {
	GoogleMobileAd=0,
}
public enum UM_IOSAdEngineOprions {
	iAdAppNetwork=0,
	GoogleMobileAd=1,
}
