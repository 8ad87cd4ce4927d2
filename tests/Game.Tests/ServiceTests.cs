/*
 * Runs menu and level scenes through Runner to check the Facebook login, logout and first-login
 * bonus, and a Google Play achievement. It reads PlayerPrefs, FB.IsLoggedIn, the device log and
 * which UI paths exist. The prefs path returned by TestKit.Saved is handed to a second Runner so
 * that a saved session can be checked after a restart.
 */
using UnityEngine;
using Xunit;

public class ServiceTests {
	static int Coins() { Singleton<GameDataManager>.Instance.addConin_Count(0); return Commondata.coin_count; }

	[Fact]
	public void MenuLoginOpensTheMenusLoginOkPanelAndOkClosesItTheSessionSurvivesARestartAndLogoutEndsIt() {
		// The same path is reused at the restart below, so the second Runner starts from what the
		// first one saved.
		string prefs = TestKit.Saved("");
		var r = new Runner(prefs, 1, "menu");
		r.Exec("click UI Root/MainPanel/FBButton");
		Assert.True(TestKit.Open("UI Root/FBLoginOk"));
		Assert.Equal(1, PlayerPrefs.GetInt("haveSession"));
		r.Exec("click UI Root/FBLoginOk/OkButton");
		Assert.False(TestKit.Open("UI Root/FBLoginOk"));
		Assert.Empty(Engine.Errors);
		r = new Runner(prefs, 1, "menu");	// a restart restores the session
		r.Exec("wait 0.5");
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("UI Root/MainPanel/FBButton: f_in", r.Show());
		r.Exec("click UI Root/MainPanel/FBButton");
		r.Exec("click UI Root/FBLogoutPanel/OkButton");
		r.Exec("wait 0.2");
		// Splitting into lines makes "f" match only a whole line; a plain substring check would
		// also match ": f_in".
		Assert.Contains("UI Root/MainPanel/FBButton: f", r.Show().Split('\n'));
		Assert.Equal(0, PlayerPrefs.GetInt("haveSession"));
	}

	// Level 1 (entered from the menu) won by a bomb booster, then the win panel's Facebook button pressed twice.
	[Fact]
	public void WinPanelFacebookButtonLogsInAndPaysTheFirstLoginBonusOnce() {
		var r = new Runner(TestKit.Saved("\"MathThree_Level_Name\":1,\"GuideDatas_guide_level\":49"), 3, "menu",
			new[] { "WinningConditions.numToGet=1,1", "WinningConditions.scoreToReach=10", "WinningConditions.allowedMoves=2" });
		r.Exec("scene 1");
		Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
		// One nine booster is dragged onto cell 4,4 after the intro, and the 20-second wait gives
		// the level time to reach the win panel.
		foreach (string c in new[] { "wait 3", "drag property_nine 4 4", "wait 20" }) r.Exec(c);
		Assert.True(TestKit.Open("UI Root/GameWinPanel"));
		int coins = Coins();
		r.Exec("click DialogWin/ButtonFacebook");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal(1, PlayerPrefs.GetInt("haveSession"));	// outside the menu the callback's stand-in panel records the session
		r.Exec("click DialogWin/ButtonFacebook");
		// Two clicks raise the coins by 1800 in all, so the bonus is paid on one click only.
		Assert.Equal(coins + 1800, Coins());
		Assert.Equal(1, PlayerPrefs.GetInt("first_login_fb"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GooglePlayDragonAchievementCountsWinsAndUnlocksAtTen() {
		var r = new Runner(TestKit.Saved(""), 1, "menu");
		r.Exec("click UI Root/MainPanel/GoogleButton"); r.Exec("wait 0.5");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		// the dragon achievement needs 10 wins
		GPAchievement dragon = GooglePlayManager.Instance.GetAchievement(SubmitAchievement.googleAchievementId[11]);
		PlayerPrefs.SetInt("BeatDragonTimes", 4);
		// Reads BeatDragonTimes: 4 wins give 4 steps and a revealed state, and 10 wins unlock the
		// achievement.
		Singleton<SubmitAchievement>.Instance.submitBeatDragonTimes();
		Assert.Equal(4, dragon.CurrentSteps);
		Assert.Equal(GPAchievementState.STATE_REVEALED, dragon.State);
		PlayerPrefs.SetInt("BeatDragonTimes", 10);
		Singleton<SubmitAchievement>.Instance.submitBeatDragonTimes();
		Assert.Equal(GPAchievementState.STATE_UNLOCKED, dragon.State);
		Assert.Contains("google play: achievement unlocked: Dragon beater", Engine.DeviceLog);
	}
}
