/// <summary>
/// Operations a platform back end provides for push notifications: log levels, registration,
/// sending, fetching and deleting tags, pause handling, id lookup and raising the received event.
/// GetTags and IdsAvailable return void, so their results cannot come back through the call itself.
/// </summary>
public interface OneSignalPlatform {
	void SetLogLevel (OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);

	void RegisterForPushNotifications();

	// Methods related to tags.
	void SendTag(string tagName, string tagValue);
	void SendTags(System.Collections.Generic.IDictionary<string, string> tags);
	void GetTags();
	void DeleteTag(string key);
	void DeleteTags(System.Collections.Generic.IList<string> keys);
	
	void OnApplicationPause(bool paused);
	
	void IdsAvailable();

	void FireNotificationReceivedEvent(string jsonString, OneSignal.NotificationReceived notificationReceived);
}
