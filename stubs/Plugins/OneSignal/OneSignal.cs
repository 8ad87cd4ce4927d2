// Stand-in for the OneSignal SDK: only the nested types named by src/OneSignalPlatform.cs; nothing calls OneSignal.
using System.Collections.Generic;

public class OneSignal {
	public enum LOG_LEVEL {}
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
}
