// Stand-in for Stan's Assets Google Analytics: nothing is sent; each call writes one Engine.Device line.
using UnityEngine;

public class GoogleAnalyticsClient {
	public void SendScreenHit(string screenName) {
		Engine.Device("analytics: screen " + screenName);
	}
}

public static class GoogleAnalytics {
	public static readonly GoogleAnalyticsClient Client = new GoogleAnalyticsClient();

	public static void StartTracking() {
		Engine.Device("analytics: tracking started");
	}
}
