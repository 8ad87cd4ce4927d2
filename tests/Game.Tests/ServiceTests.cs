using UnityEngine;
using Xunit;

public class ServiceTests {
	static void World(string prefs = null) {
		Engine.Reset(prefs ?? LoadTests.Prefs(), 1);
		Engine.BuildObjects(ServiceSetup.Build);
		Engine.Step();
	}
	static int Coins() { Singleton<GameDataManager>.Instance.addConin_Count(0); return Commondata.coin_count; }
	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.SetActive(active);
		return g;
	}

	static FBManager FbButton() {
		var go = Obj("FBButton", null, false);
		var fbm = go.AddComponent<FBManager>();
		fbm.FBSprite = go.AddComponent<UIButton>();
		fbm.FbLogoutPanel = Obj("FbLogoutPanel", null, false);
		go.AddComponent<FBLoginState>().FBSprite = fbm.FBSprite;
		go.SetActive(true);
		Engine.Run(0.2f);
		return fbm;
	}

	[Fact]
	public void FacebookLoginAndLogout() {
		string prefs = LoadTests.Prefs();
		World(prefs);
		var fbm = FbButton();
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("f", fbm.FBSprite.normalSprite);
		fbm.ClickFB();
		Engine.Run(0.2f);
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("f_in", fbm.FBSprite.normalSprite);
		Assert.Contains("facebook: logged in as Local Player", Engine.DeviceLog);
		World(prefs); // restart: the session is restored
		fbm = FbButton();
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("f_in", fbm.FBSprite.normalSprite);
		fbm.ClickFB();
		Assert.True(fbm.FbLogoutPanel.activeSelf);
		fbm.LogOutOk();
		Engine.Run(0.2f);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("f", fbm.FBSprite.normalSprite);
	}

	[Fact]
	public void MenuLoginOpensTheMenusLoginOkPanelAndOkClosesIt() {
		var r = new Runner(TestKit.Saved(""), 1, "menu");
		r.Exec("click UI Root/MainPanel/FBButton");
		Assert.True(TestKit.Open("UI Root/FBLoginOk"));
		Assert.Equal(1, PlayerPrefs.GetInt("haveSession"));
		r.Exec("click UI Root/FBLoginOk/OkButton");
		Assert.False(TestKit.Open("UI Root/FBLoginOk"));
		Assert.Empty(Engine.Errors);
	}

	// Level 1 (entered from the menu) won by a bomb booster, then the win panel's Facebook button pressed twice.
	[Fact]
	public void WinPanelFacebookButtonLogsInAndPaysTheFirstLoginBonusOnce() {
		var r = new Runner(TestKit.Saved("\"MathThree_Level_Name\":1,\"GuideDatas_guide_level\":49"), 3, "menu",
			new[] { "WinningConditions.numToGet=1,1", "WinningConditions.scoreToReach=10", "WinningConditions.allowedMoves=2" });
		r.Exec("scene 1");
		Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
		foreach (string c in new[] { "wait 3", "drag property_nine 4 4", "wait 20" }) r.Exec(c);
		Assert.True(TestKit.Open("UI Root/GameWinPanel"));
		int coins = Coins();
		r.Exec("click DialogWin/ButtonFacebook");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal(1, PlayerPrefs.GetInt("haveSession"));	// outside the menu the callback's stand-in panel records the session
		r.Exec("click DialogWin/ButtonFacebook");
		Assert.Equal(coins + 1800, Coins());
		Assert.Equal(1, PlayerPrefs.GetInt("first_login_fb"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GooglePlaySignInAchievementsBoardsFriends() {
		World();
		var login = Obj("GoogleButton").AddComponent<GoogleLogin>();
		login.GameCenterPanel = Obj("GooglePanel", null, false);
		Engine.Step();
		login.buttonClicked();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		login.buttonClicked();
		Assert.True(login.GameCenterPanel.activeSelf);
		var ach = login.GameCenterPanel.AddComponent<GoogleAchievements>();
		Assert.Equal("Total Achievement: 15", SA_StatusBar.text);
		ach.ShowGoogleAchievements();
		Assert.Contains("google play: achievements screen", Engine.DeviceLog);
		login.GameCenterPanel.AddComponent<GoogleLeaderBoards>();
		Assert.DoesNotContain(Engine.DeviceLog, l => l.StartsWith("popup:"));
		// friends
		PlayerPrefs.SetString("GPStandIn_friends", "p2,Ann;p3,Bob");
		var row = Obj("FriendRow");
		Obj("Number", row).AddComponent<UILabel>();
		Obj("Icon", row).AddComponent<UITexture>();
		Obj("name", row).AddComponent<UILabel>();
		Engine.MakeAsset(row);
		var fp = Obj("GoogleFriendsPanel", null, false);
		var fl = fp.AddComponent<GoogleFriendsList>();
		fl.friendPre = row;
		fl.friendsParent = Obj("Grid", fp, false);
		fl.friendNumber = Obj("FriendNumber", fp).AddComponent<UILabel>();
		fl.showPanel();
		Assert.Equal("2 friends", fl.friendNumber.text);
		Assert.Equal("Ann", fl.friendsParent.transform.GetChild(0).Find("name").GetComponent<UILabel>().text);
		// the dragon achievement needs 10 wins
		GPAchievement dragon = GooglePlayManager.Instance.GetAchievement(SubmitAchievement.googleAchievementId[11]);
		PlayerPrefs.SetInt("BeatDragonTimes", 4);
		Singleton<SubmitAchievement>.Instance.submitBeatDragonTimes();
		Assert.Equal(4, dragon.CurrentSteps);
		Assert.Equal(GPAchievementState.STATE_REVEALED, dragon.State);
		PlayerPrefs.SetInt("BeatDragonTimes", 10);
		Singleton<SubmitAchievement>.Instance.submitBeatDragonTimes();
		Assert.Equal(GPAchievementState.STATE_UNLOCKED, dragon.State);
		Assert.Contains("google play: achievement unlocked: Dragon beater", Engine.DeviceLog);
	}

	[Fact]
	public void RewardedVideoPays1000Coins() {
		World();
		PlayerPrefs.SetInt("LevelSceneVisitAds", 0);
		var panel = Obj("PanelAds");
		var ads = panel.AddComponent<AdsControl>();
		Obj("PanelEarnmoves", panel);
		Engine.Step();
		int coins = Coins();
		ads.PlayVideo();
		Assert.Equal(coins + 1000, Coins());
		Assert.Contains("ad: rewarded video shown", Engine.DeviceLog);
		Assert.True(AppLovin.IsPreloadedInterstitialVideo());
	}
}
