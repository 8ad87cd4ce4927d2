using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;
using static TestKit;

// Rules the menu, map, reward panel and level jobs rest on, with the saved data kept through GameDataManager.
public class GameRuleTests {
	static GameDataManager Gdm { get { return Singleton<GameDataManager>.Instance; } }
	static string Infos() { return PlayerPrefs.GetString("global_item_level_infos"); }
	static string Json<T>(List<T> l) { return JsonSerializer.Serialize(l); }

	// Level 1 won by a bomb booster; returns the stars shown on the win panel.
	static int WinLevel1(Runner r) {
		Gdm.addPropertyNumNine(1);
		r.Exec("wait 3"); r.Exec("drag property_nine 4 4"); r.Exec("wait 20");
		Assert.True(Open("UI Root/GameWinPanel"));
		return new[] { 1, 2, 3 }.Count(i => Open("DialogWin/Star" + i));
	}
	static readonly string[] Win = { "WinningConditions.numToGet=1,1", "WinningConditions.scoreToReach=10", "WinningConditions.allowedMoves=2" };

	[Fact]
	public void WinningALevelAgainKeepsOneEntryBestStarsAndScoreAndCountsPlays() {
		// A new player (level_infos from the data file) started at level 1: the first win adds one entry, a second win in the
		// same run updates it.
		var r = new Runner(Saved("\"GuideDatas_guide_level\":49"), 3, "1", Win);
		int s1 = WinLevel1(r), sc1 = JMFUtils.gm.score;
		Assert.Equal("[[" + s1 + "," + sc1 + ",1]]", Infos());
		Assert.Equal(Infos(), Json(GameData.level_infos));
		Assert.Equal("1", PlayerPrefs.GetString("PassFiveLevel"));
		Assert.Empty(Engine.Errors);
		r.Exec("scene 1");
		int s2 = WinLevel1(r), sc2 = JMFUtils.gm.score;
		Assert.Equal("[[" + Math.Max(s1, s2) + "," + Math.Max(sc1, sc2) + ",2]]", Infos());
		Assert.Equal(Infos(), Json(GameData.level_infos));
		Assert.Equal(Math.Max(s1, s2), PlayerPrefs.GetInt("SnowTotalNumber"));
		Assert.Equal(Math.Max(s1, s2), Gdm.getLevelStars(1));
		Assert.Equal("1", PlayerPrefs.GetString("PassFiveLevel"));	// the same level again breaks the run of levels; a new run starts at it
		// A worse result keeps the saved best stars, score, star total and reached level; only the play count rises.
		r = new Runner(Saved("\"MathThree_Level_Name\":1,\"GuideDatas_guide_level\":49,\"global_item_level_num\":9,\"SnowTotalNumber\":3",
			"\"global_item_level_infos\":\"[[3,999999,4]]\""), 3, "1", Win);
		WinLevel1(r);
		Assert.Equal("[[3,999999,5]]", Infos());
		Assert.Equal(3, PlayerPrefs.GetInt("SnowTotalNumber"));
		Assert.Equal(10, Gdm.getCurrentLevelNum());
		Assert.Empty(Engine.Errors);
	}

	// Every pet owned, each at the level given; a coin draw from the pet page.
	static void DrawOwnedPet(int lv) {
		string eleven = "[" + string.Join(",", Enumerable.Repeat(lv, 11)) + "]", ones = "[" + string.Join(",", Enumerable.Repeat(1, 11)) + "]";
		PetGameData.CurrentPageStay = 0; PetGameData.exit_game = GameData.show_room = false;
		var r = new Runner(Saved("\"global_item_coin_count\":9000,\"playerFirstGame\":1,\"PetsDatas_currentPetId\":2",
			"\"PetsDatas_allPetsLv\":\"" + eleven + "\",\"PetsDatas_petUnlockOrNot\":\"" + ones + "\""), 1, "menu");
		foreach (string c in new[] { "click PlayButton", "click RoomPanel/PetButton", "wait 0.6", "click PetPanel/BuyPetsButton", "click PanelBuyPet/BuyButton", "wait 2" }) r.Exec(c);
		Assert.Equal(5000, Commondata.coin_count);
		Assert.Equal(11, PetGameData.PetUnlockOrNot.Sum());
		Assert.True(Open("PanelBuyPetOver/OldPet"));
		Assert.Equal("Lv." + lv, Text("LvUpgrade/LvBefore"));
		Assert.Equal("Lv." + Math.Min(lv + 1, 10), Text("LvUpgrade/LvAfter"));
		Assert.Equal(11 * lv + (lv < 10 ? 1 : 0), PetGameData.AllPetsLv.Sum());
		Assert.Equal(Json(PetGameData.AllPetsLv), PlayerPrefs.GetString("PetsDatas_allPetsLv"));
		Assert.Equal(2, PetGameData.current_click_pet_ID);
	}

	[Fact]
	public void DrawingAnOwnedPetRaisesItsLevelUpToTen() {
		DrawOwnedPet(9);
		DrawOwnedPet(10);
		Assert.Empty(Engine.Errors);
	}

	static Runner Map(string ints, string strings = "") { return new Runner(Saved(ints, strings), 1, "map"); }
	static long Now() { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }

	[Fact]
	public void HeartsComeBackOneAnIntervalKeepingLeftoverTimeAndNeverAboveFive() {
		// 1000 s after a heart was lost: one back, the 400 s over count towards the next (1200 - 400 s to full).
		var r = Map("\"global_item_isRated\":1,\"global_item_heart_num\":2", "\"global_item_heart_time\":\"" + (Now() - 1000) + "\"");
		r.Exec("wait 1");
		Assert.Equal(3, Gdm.getHeartNum());
		Assert.Matches("^13:[12][0-9]$", Text("TopBar/HeartTime"));
		// A day away: up to five and no more; the timer stops.
		r = Map("\"global_item_isRated\":1,\"global_item_heart_num\":1", "\"global_item_heart_time\":\"" + (Now() - 86400) + "\"");
		r.Exec("wait 2");
		Assert.Equal(5, Gdm.getHeartNum());
		Assert.Equal("5", Text("TopBar/HeartNum"));
		Assert.Equal("MAX", Text("TopBar/HeartTime"));
		Assert.Equal("0", PlayerPrefs.GetString("global_item_heart_time"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RatePromptOnlyAtMultiplesOfFiveAndAgainUntilRated() {
		var r = Map("\"global_item_level_num\":5");
		Assert.False(Open("UI Root/PanelRate"));
		r = Map("\"global_item_level_num\":9");
		Assert.True(Open("UI Root/PanelRate"));
		r.Exec("click ButtonCloseRate");
		Assert.False(Open("UI Root/PanelRate"));
		r.Exec("scene map");
		Assert.True(Open("UI Root/PanelRate"));
		Assert.DoesNotContain(Engine.DeviceLog, l => l.StartsWith("url: market"));
		r.Exec("click ButtonRate");
		Assert.Contains("url: market://details?id=com.altaro.match", Engine.DeviceLog);
		r.Exec("scene map");
		Assert.False(Open("UI Root/PanelRate"));
	}

	[Fact]
	public void MapPurchasesRefusedWithTooFewCoinsOpenTheShopAndSpinsAreFreeAgainNextDay() {
		// third spin of the day costs 2000
		var r = Map("\"global_item_isRated\":1,\"global_item_coin_count\":1500,\"DayIsLucky\":2", "\"LuckyDay\":\"" + DateTime.Now.ToLongDateString() + "\"");
		r.Exec("click ButtonLucky"); r.Exec("wait 0.1");
		Assert.Equal("x2000", Text("SpinCoin/num"));
		r.Exec("click ButtonSpin");
		Assert.True(Open("UI Root/PanelShop"));
		Assert.False(LuckySpin.isRotation);
		Assert.Equal(1500, Commondata.coin_count);
		Assert.Equal(2, PlayerPrefs.GetInt("DayIsLucky"));
		// mission 2 (1000 coins to unlock early) with 500 coins
		r = Map("\"global_item_isRated\":1,\"global_item_coin_count\":500", "\"MissionData\":\"" + DateTime.Now.Ticks + "\"");
		r.Exec("click ButtonCookie"); r.Exec("wait 0.3");
		r.Exec("click Cookie2/Lock/ButtonBuy");
		Assert.True(Open("UI Root/PanelShop") && !Open("UI Root/PanelCookie"));
		Assert.Equal(500, Commondata.coin_count);
		Assert.Equal(0, GameData.MissionLockOrNot[1]);
		// spins counted yesterday: the first today is free again
		r = Map("\"global_item_isRated\":1,\"global_item_coin_count\":1500,\"DayIsLucky\":2", "\"LuckyDay\":\"" + DateTime.Now.AddDays(-1).ToLongDateString() + "\"");
		r.Exec("click ButtonLucky"); r.Exec("wait 0.1");
		Assert.Equal("Free", Text("PanelLucky/SpinFree"));
		r.Exec("click ButtonSpin");
		Assert.True(LuckySpin.isRotation);
		Assert.Equal(1, PlayerPrefs.GetInt("DayIsLucky"));
		for (int i = 0; i < 100 && LuckySpin.isRotation; i++) r.Exec("wait 0.1");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StarsLightAtAThirdTwoThirdsAndAllOf120PercentOfTheGoalPiecesCollected() {
		// goals 5 + 5: the bar is 12 pieces, stars at 4, 8 and 12; every goal colour piece counts, past the goal too
		var r = new Runner(Saved("\"MathThree_Level_Name\":1,\"GuideDatas_guide_level\":49,\"global_item_property_num_nine\":3"), 3, "1",
			new[] { "WinningConditions.numToGet=5,5", "WinningConditions.scoreToReach=10", "WinningConditions.allowedMoves=6" });
		r.Exec("wait 3");
		GameManager gm = JMFUtils.gm;
		int[] at = { 4, 8, 12 };
		bool seen = false;
		for (int i = 0; i < 3 && !Open("UI Root/GameWinPanel"); i++) {
			r.Exec("drag property_nine " + (2 + 2 * i) + " 4"); r.Exec("wait 3");
			int got = gm.gum.typeCurrentCount;
			Assert.Equal(gm.matchCount[0] + gm.matchCount[1], got);
			for (int s = 0; s < 3; s++) Assert.Equal(got >= at[s], Open("TopBar/Star" + (s + 1)));
			seen |= got >= at[0] && got < at[2];
		}
		r.Exec("wait 20");
		Assert.True(seen && gm.gum.typeCurrentCount >= 12);
		Assert.True(Open("DialogWin/Star3"));
		Assert.Equal(3, Gdm.getLevelStars(1));
		Assert.Empty(Engine.Errors);
	}
}
