// Stand-in for Stan's Assets AndroidNotificationManager (local notifications): nothing is posted; each schedule or
// cancel writes one Engine.Device line. Scheduled ids are kept in PlayerPrefs ("ANStandIn_*") like the plugin's own list.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager> {
	const string LastKey = "ANStandIn_lastId", IdsKey = "ANStandIn_ids";

	public List<string> Scheduled {
		get { string s = PlayerPrefs.GetString(IdsKey, ""); return s == "" ? new List<string>() : new List<string>(s.Split(',')); }
		set { PlayerPrefs.SetString(IdsKey, string.Join(",", value.ToArray())); }
	}

	public int ScheduleLocalNotification(string title, string message, int seconds) {
		int id = PlayerPrefs.GetInt(LastKey, 0) + 1;
		PlayerPrefs.SetInt(LastKey, id);
		List<string> ids = Scheduled;
		ids.Add(id.ToString());
		Scheduled = ids;
		Engine.Device("notification scheduled: " + id + " " + title + ": " + message + " in " + seconds + "s");
		return id;
	}

	public void CancelLocalNotification(int id, bool clearFromPrefs) {
		List<string> ids = Scheduled;
		if (ids.Remove(id.ToString())) Engine.Device("notification cancelled: " + id);
		Scheduled = ids;
	}

	public void CancelAllLocalNotifications() {
		Scheduled = new List<string>();
		Engine.Device("notifications cancelled: all");
	}
}
