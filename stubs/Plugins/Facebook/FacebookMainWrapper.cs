// Stand-in for the Facebook wrapper plugin's native half (FacebookMainWrapper): no sign-in dialog or network. A local
// stand-in user logs in; each call answers through FacebookMainCallback.instance as the native side would, from this
// object's own state (the friends given in PlayerPrefs, the scores submitted so far, blank textures), or with the
// failure callback when nobody is logged in. The session and the user's score are kept in PlayerPrefs ("FBStandIn_*").
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answers the game's Facebook calls locally. Most public methods first run Check, which sends "not
/// logged in" to the given failure callback and returns false; only when that passes do they report
/// success through Cb. Cb uses FacebookMainCallback.instance, or else the first
/// FacebookMainCallback found in the scene. Init and CallFBLogin set the flags that
/// FB.IsInitialized and FB.IsLoggedIn read. getAllAppScore ranks the user, held as index -1,
/// together with the friends, and leaves out any score of 0 or below.
/// </summary>
public class FacebookMainWrapper : MonoBehaviour {
	public static FacebookMainWrapper instance;
	public string userId = "100000000000000", userName = "Local Player";
	public bool initialized, loggedIn;
	// Friends of the stand-in user, read at start from PlayerPrefs "FBStandIn_friends" ("id,name,score;..."; a score of 0
	// or none = none submitted).
	List<string> friendIds = new List<string>(), friendNames = new List<string>();
	List<int> friendScores = new List<int>();
	List<string> achievements = new List<string>();
	const string SessionKey = "FBStandIn_session", ScoreKey = "FBStandIn_score";

	void Awake() {
		instance = this;
		foreach (string f in PlayerPrefs.GetString("FBStandIn_friends").Split(';', System.StringSplitOptions.RemoveEmptyEntries)) {
			string[] a = f.Split(',');
			friendIds.Add(a[0]); friendNames.Add(a[1]); friendScores.Add(a.Length > 2 ? int.Parse(a[2]) : 0);
		}
	}

	static FacebookMainCallback Cb {
		get {
			if (FacebookMainCallback.instance != null) return FacebookMainCallback.instance;
			Object[] all = FindObjectsOfType(typeof(FacebookMainCallback));
			return all.Length > 0 ? (FacebookMainCallback)all[0] : null;
		}
	}

	static string Url(string id) {
		return "https://graph.facebook.com/" + id + "/picture";
	}

	// Called by FB.Init: the SDK is ready and a stored session is restored without a dialog.
	public void Init() {
		initialized = true;
		if (PlayerPrefs.GetInt(SessionKey, 0) == 1) loggedIn = true;
	}

	bool Check(System.Action<string> failed) {
		if (!loggedIn) failed("not logged in");
		return loggedIn;
	}

	public void initFacebook() {
		Init();
		CallFBLogin();
	}

	public void CallFBLogin() {
		initialized = true;
		if (!loggedIn) Engine.Device("facebook: logged in as " + userName);
		loggedIn = true;
		PlayerPrefs.SetInt(SessionKey, 1);
		Cb.loginSuccess(userId);
	}

	public void FBDisconnect() {
		if (loggedIn) Engine.Device("facebook: logged out");
		loggedIn = false;
		PlayerPrefs.SetInt(SessionKey, 0);
	}

	// Not in FacebookMainCallback: the id goes straight to GameData, which the rank panels compare against.
	public void getMyId() {
		if (loggedIn) GameData.MyFbId = userId;
	}

	public void getMyProfilePicture() {
		if (Check(Cb.getMyProfilePictureFailed)) Cb.getMyProfilePictureSuccess(userId, Url(userId), userName);
	}

	public void getFriends() {
		if (Check(Cb.getFriendsFailed)) Cb.getFriendsSuccess(friendIds.ToArray(), friendNames.ToArray());
	}

	public void getFriendsLikes() {
		if (Check(Cb.getFriendsLikesFailed)) Cb.getFriendsLikesSuccess(new string[0], new string[0], new string[0], new string[0]);
	}

	public void getFriendsProfilePics() {
		if (Check(Cb.getFriendsProfilePicsFailed)) Cb.getFriendsProfilePicsSuccess(friendIds.ToArray(), friendIds.ConvertAll(Url).ToArray(), friendNames.ToArray());
	}

	public void getFriendsLocation() {
		if (Check(Cb.getFriendsLocationFailed)) Cb.getFriendsLocationSuccess(friendIds.ToArray(), friendIds.ConvertAll(i => "").ToArray());
	}

	public void getInvitableFriends() {
		if (Check(Cb.getInvitableFriendsFailed)) Cb.getInvitableFriendsSuccess(new string[0], new string[0], new bool[0], new string[0]);
	}

	public void submitScore(string score) {
		if (!Check(Cb.submitScoreFailed)) return;
		PlayerPrefs.SetInt(ScoreKey, int.Parse(score));
		Engine.Device("facebook: score " + score);
		Cb.submitScoreSuccess(score);
	}

	// The user (once a score is submitted) and friends with scores, best first.
	public void getAllAppScore(string appId) {
		if (!Check(Cb.getAllAppScoreFailed)) return;
		System.Converter<int, int> score = i => i < 0 ? PlayerPrefs.GetInt(ScoreKey, 0) : friendScores[i];
		List<int> order = new List<int>();
		for (int i = -1; i < friendIds.Count; i++) if (score(i) > 0) order.Add(i);
		order.Sort((a, b) => score(b).CompareTo(score(a)));
		Cb.getAllAppScoreSuccess(order.ConvertAll(i => i < 0 ? userId : friendIds[i]).ToArray(), order.ConvertAll(i => i < 0 ? userName : friendNames[i]).ToArray(), order.ConvertAll(score).ToArray());
	}

	public void getAllAppRequests() {
		if (Check(Cb.allAppRequestsReceiverFailed)) Cb.allAppRequestsReceiverSuccess(new string[0], new string[0], new string[0], new string[0], new string[0]);
	}

	public void deleteAppRequest(string requestId) {
		// Even when logged in, this answers only through the failure callback, since
		// getAllAppRequests never reports a request here.
		if (Check(Cb.deleteAppRequestsReceiverFailed)) Cb.deleteAppRequestsReceiverFailed("no request " + requestId);
	}

	public void unlockAchievement(string url) {
		if (!Check(Cb.unlockAchievementFailed)) return;
		if (!achievements.Contains(url)) achievements.Add(url);
		Engine.Device("facebook: achievement " + url);
		Cb.unlockAchievementSuccess(url);
	}

	public void getAllAppAchievements(string appId) {
		if (!Check(Cb.getAllAppAchievementsFailed)) return;
		if (achievements.Count == 0) { Cb.getAllAppAchievementsFailed("no achievements"); return; }
		string[] a = achievements.ToArray(), e = achievements.ConvertAll(u => "").ToArray();
		Cb.getAllAppAchievementsSuccess(a, e, a, e, e, e, e, a);
	}

	public void getDeepLink() {
		if (Check(Cb.getDeepLinkFailed)) Cb.getDeepLinkSuccess("");
	}

	public void TakeScreenshotWithMessage(string message) {
		if (!Check(Cb.postScreenshotFailed)) return;
		Engine.Device("share: facebook screenshot: " + message);
		Cb.postScreenshotSuccess(message);
	}

	public void statusFeed(string toId, string link, string picture, string name, string caption, string description, string source, string mediaSource, string actionName, string actionLink) {
		if (!Check(Cb.statusFeedFailed)) return;
		Engine.Device("share: facebook feed: " + name + ": " + description + " " + link);
		Cb.statusFeedSuccess(name);
	}

	public void openFriendsSelector(string title, string message, string to, string filters, string excludeIds, string data, int maxRecipients) {
		if (!Check(Cb.AppRequestFailed)) return;
		Engine.Device("facebook: friend selector: " + title + ": " + message);
		Cb.AppRequestSuccess(title);
	}

	public void CallAppRequestAsDirectRequest(string title, string message, string recipientId) {
		if (!Check(Cb.CallAppRequestAsDirectRequestFailed)) return;
		Engine.Device("facebook: request to " + recipientId + ": " + title + ": " + message);
		Cb.CallAppRequestAsDirectRequestSuccess(recipientId);
	}

	public void postQuery(string actionQueryName, Dictionary<string, string> fieldValuePair) {
		if (!Check(Cb.postQueryFailed)) return;
		Engine.Device("facebook: post " + actionQueryName + " (" + fieldValuePair.Count + " fields)");
		Cb.postQuerySuccess(actionQueryName);
	}

	public void convertUrlToTexture2d(string url) {
		Cb.convertUrlToTexture2dSuccessMy(new Texture2D(50, 50));
	}

	public void convertUrlToTexture2d(string[] urls) {
		Texture2D[] t = new Texture2D[urls.Length];
		for (int i = 0; i < t.Length; i++) t[i] = new Texture2D(50, 50);
		Cb.convertUrlToTexture2dSuccess(t);
	}
}
