/*
 * Drives the map scene's reward panels through a Runner with scripted commands such as clicks,
 * touches, waits and scene changes. After each step it checks saved PlayerPrefs, static counters
 * like Commondata.coin_count, and which UI paths exist. Each test starts from a fresh prefs file
 * built by Map, which always marks the game as rated and adds the caller's ints and strings. Every
 * test ends by asserting that Engine.Errors is empty. The lucky-wheel test reuses
 * SpinAndCheckPrize to map the arrow's resting angle to a prize and to compare the goods gained
 * with that prize.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

// The map's reward panels: daily reward, lucky wheel, missions, snow, gift, pet ads, video coins, friends ranking.
public class RewardTests {
	// rated already, so the rate prompt stays shut
	static Runner Map(string ints = "", string strings = "") { return new Runner(Saved("\"global_item_isRated\":1" + (ints == "" ? "" : "," + ints), strings), 1, "map"); }
	/// <summary>
	/// FindPath returns null for a missing path (Open relies on this), so a missing path throws
	/// here rather than giving an empty name.
	/// </summary>
	static string SpriteOf(string path) { return Engine.FindPath(path, true).GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// Commands run in order through Exec, so a following "wait" lets the effects of the clicks
	/// before it play out.
	/// </summary>
	static void Run(Runner r, params string[] cmds) { foreach (string c in cmds) r.Exec(c); }
	/// <summary>
	/// Goes to the menu and back to the map through PlayButton and RoomPlayButton; the daily reward
	/// panel only shows up on this route.
	/// </summary>
	static void FromMenu(Runner r) { Run(r, "scene menu", "click PlayButton", "wait 0.5", "click RoomPlayButton", "wait 1"); }

	[Fact]
	public void DailyRewardShowsOnNewDayPaysOnceAndRestartsAfterMissedDay() {
		// No rewardData keys are saved, so the run starts at day 1 and Days/1 carries the
		// day_today sprite.
		var r = Map();
		Assert.False(Open("UI Root/PanelDailyReward"));	// not entered from the menu
		FromMenu(r);
		Assert.True(Open("UI Root/PanelDailyReward"));
		Assert.Equal("day_today", SpriteOf("Days/1/Background 2"));
		int coins = Commondata.coin_count;
		// Claiming day 1 pays 500 coins, sets rewardData_days to 1 and removes the claim button.
		Run(r, "click PanelDailyReward/ButtonReward", "wait 0.5");
		Assert.Equal(coins + 500, Commondata.coin_count);
		Assert.Equal(1, PlayerPrefs.GetInt("rewardData_days"));
		Assert.False(Open("PanelDailyReward/ButtonReward"));
		// The first click schedules seven Daily Reward notifications, counted in the device log;
		// the second click cancels them all and resets notificationIsClicked to 0.
		r.Exec("click ButtonNotification");
		Assert.Equal(7, Engine.DeviceLog.Count(l => l.Contains("scheduled") && l.Contains("Daily Reward")));
		r.Exec("click ButtonNotification");
		Assert.Contains("notifications cancelled: all", Engine.DeviceLog);
		Assert.Equal(0, PlayerPrefs.GetInt("notificationIsClicked"));
		Run(r, "click ButtonCloseReward");
		FromMenu(r);
		Assert.False(Open("UI Root/PanelDailyReward"));	// claimed today
		// Day 7 of a run claimed up to yesterday pays 2500 coins.
		DateTime y = DateTime.Today.AddDays(-1);
		// rewardData_day and rewardData_year together mark the last claim date; six days claimed
		// up to yesterday makes today the seventh consecutive day.
		PlayerPrefs.SetInt("rewardData_days", 6); PlayerPrefs.SetInt("rewardData_day", y.DayOfYear); PlayerPrefs.SetInt("rewardData_year", y.Year);
		FromMenu(r);
		coins = Commondata.coin_count;
		r.Exec("click PanelDailyReward/ButtonReward");
		Assert.Equal(coins + 2500, Commondata.coin_count);
		// A missed day restarts the run.
		DateTime old = DateTime.Today.AddDays(-3);
		// The last claim was three days ago, so the gap breaks the run: days is reset to 0 and day
		// 1 is highlighted again.
		PlayerPrefs.SetInt("rewardData_days", 3); PlayerPrefs.SetInt("rewardData_day", old.DayOfYear); PlayerPrefs.SetInt("rewardData_year", old.Year);
		FromMenu(r);
		Assert.True(Open("UI Root/PanelDailyReward"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardData_days"));
		Assert.Equal("day_today", SpriteOf("Days/1/Background 2"));
		Assert.Empty(Engine.Errors);
	}

	// Sector of the arrow's angle -> prize sprite (LuckySpin.GivePrizeForAngle), from -180 in steps of 45.
	static readonly string[] Sectors = { "lucky_h", "lucky_nine_h_one", "lucky_1000", "lucky_nine", "lucky_500", "lucky_ref", "lucky_one", "lucky_v" };
	/// <summary>
	/// The order is coins, one, nine, h, v, ref, which is the same order as the six numbers in each
	/// expect entry.
	/// </summary>
	static int[] Goods() { return new[] { Commondata.coin_count, PropertyData.property_num_one, PropertyData.property_num_nine, PropertyData.property_num_h, PropertyData.property_num_v, PropertyData.property_num_ref }; }
	/// <summary>
	/// cost is added back to the coin delta so a paid spin is judged like a free one; for example,
	/// a 1000-coin spin landing on lucky_500 gives -500 + 1000 = 500, which matches
	/// "lucky_500:500,0,0,0,0,0".
	/// </summary>
	static void SpinAndCheckPrize(Runner r, int cost) {
		int[] before = Goods();
		// The close click comes half a second into the spin, while isRotation is still true, to
		// check that closing is refused.
		Run(r, "click ButtonSpin", "wait 0.5", "click ButtonCloseLucky");
		Assert.True(LuckySpin.isRotation);
		Assert.True(Open("UI Root/PanelLucky"));	// closing refused while spinning
		// Polls for at most 100 × 0.1 s = 10 s for the wheel to stop.
		for (int i = 0; i < 100 && LuckySpin.isRotation; i++) r.Exec("wait 0.1");
		Assert.False(LuckySpin.isRotation);
		float z = Engine.FindPath("PanelLucky/Wheel/Arrow", true).transform.localEulerAngles.z;
		// localEulerAngles.z lies in [0,360); values of 180 or more are shifted down by 360, the
		// +180 maps the result onto [0,360), and integer division by 45 picks one of eight
		// sectors: z = 200 gives -160, then 20, then sector 0, "lucky_h"; z = 100 gives 280, then
		// sector 6, "lucky_one".
		string prize = Sectors[(int)((z >= 180 ? z - 360 : z) + 180) / 45];
		Assert.Equal(prize, SpriteOf("LuckyPrize/Sprite"));
		// Zip pairs the after and before snapshots element by element, giving the gain in each
		// good.
		int[] d = Goods().Zip(before, (a, b) => a - b).ToArray();
		d[0] += cost;
		string[] expect = { "lucky_500:500,0,0,0,0,0", "lucky_nine:0,0,1,0,0,0", "lucky_1000:1000,0,0,0,0,0", "lucky_nine_h_one:0,1,1,1,0,0",
			"lucky_h:0,0,0,1,0,0", "lucky_v:0,0,0,0,1,0", "lucky_one:0,1,0,0,0,0", "lucky_ref:0,0,0,0,0,1" };
		Assert.Contains(prize + ":" + string.Join(",", d), expect);
		// The prize popup is expected to be gone a little over three seconds after the spin ends.
		r.Exec("wait 3.1");
		Assert.False(Open("LuckyPrize"));
	}

	[Fact]
	public void LuckyWheelFirstSpinFreeThenCostsAndPaysItsSector() {
		// 1500 coins is enough for the paid second spin, which costs 1000.
		var r = Map("\"global_item_coin_count\":1500");
		Assert.True(Open("DownPanel/LuckySpinLbl"));
		Run(r, "click ButtonLucky", "wait 0.1");
		Assert.Equal("Free", Text("PanelLucky/SpinFree"));
		// The first spin is free (cost 0); after it, SpinCoin shows the 1000-coin price charged by
		// the second spin.
		SpinAndCheckPrize(r, 0);
		Assert.Equal("x1000", Text("SpinCoin/num"));
		SpinAndCheckPrize(r, 1000);
		Assert.Equal(2, PlayerPrefs.GetInt("DayIsLucky"));
		r.Exec("click ButtonCloseLucky");
		Assert.False(Open("UI Root/PanelLucky"));
		Assert.False(Open("DownPanel/LuckySpinLbl"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MissionsOpenByDayOrCoinsAndPayOnce() {
		// Two days and one extra hour before now, stored in ticks under MissionData; the extra
		// hour keeps the elapsed time clear of exactly two days.
		string started = DateTime.Now.AddDays(-2).AddHours(-1).Ticks.ToString();
		var r = Map("\"global_item_level_num\":31,\"global_item_coin_count\":5000", "\"MissionData\":\"" + started + "\"");
		Assert.Equal("3", Text("CookieLbl/bg/Label"));
		Run(r, "click ButtonCookie", "wait 0.3");
		Assert.True(Open("Cookie1/Lock/daoju 1") && Open("Cookie4/Lock/daoju 2"));	// day 2: missions 1-2 past, 4 to come
		Assert.False(Open("Cookie3/Lock"));
		int coins = Commondata.coin_count, nine = PropertyData.property_num_nine;
		// Mission 3 pays 1500 coins and one nine booster, and the saved claim array marks index 2.
		r.Exec("click Cookie3/ButtonReward");
		Assert.Equal(coins + 1500, Commondata.coin_count);
		Assert.Equal(nine + 1, PropertyData.property_num_nine);
		Assert.Equal("[0,0,1,0,0,0,0]", PlayerPrefs.GetString("Get_Mission_Reward_GetMissionReward"));
		Assert.True(Open("Cookie3/DuiGou") && !Open("Cookie3/ButtonReward"));
		// Buying the locked Cookie5 costs 1400 coins and shows its time in place of the lock.
		r.Exec("click Cookie5/Lock/ButtonBuy");
		Assert.Equal(coins + 1500 - 1400, Commondata.coin_count);
		Assert.True(Open("Cookie5/time") && !Open("Cookie5/Lock"));
		Run(r, "click ButtonCloseCookie", "wait 0.3");
		Assert.False(Open("UI Root/PanelCookie"));
		Assert.Equal("2", Text("CookieLbl/bg/Label"));
		// Reloading the map checks that the claim was saved, not just shown.
		r.Exec("scene map");
		Run(r, "click ButtonCookie", "wait 0.3");
		Assert.True(Open("Cookie3/DuiGou") && !Open("Cookie3/ButtonReward"));	// paid once
		Assert.Empty(Engine.Errors);
		// Without MissionData the mission day is 0, so Cookie1 is the open mission.
		r = Map("\"global_item_level_num\":31");	// no start time saved yet: day 0
		Run(r, "click ButtonCookie", "wait 0.3");
		Assert.False(Open("Cookie1/Lock"));	// today's mission open
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SnowStarsPagesSwipeAndMilestones() {
		// Sixteen entries, where entry i is [i % 4, 100, 1]; each run of four levels holds 0, 1, 2
		// and 3 stars, so levels 4, 8, 12 and 16 have full stars.
		string infos = "[" + string.Join(",", Enumerable.Range(0, 16).Select(i => "[" + i % 4 + ",100,1]")) + "]";
		var r = Map("\"global_item_level_num\":16,\"SnowTotalNumber\":25", "\"global_item_level_infos\":\"" + infos + "\"");
		Assert.Equal("25", Text("TopBar/SnowNum"));
		Assert.Equal("1", Text("SnowLbl/bg/Label"));
		Run(r, "click ButtonSnow", "wait 0.1");
		Assert.Equal("21", Text("PanelSnowMission/Num"));
		Run(r, "click ButtonSnowReward", "wait 2.5");
		Assert.Equal(1, PlayerPrefs.GetInt("SnowRewardNomber"));
		Assert.Equal("40", Text("PanelSnowMission/Num"));
		Assert.Equal("x800", Text("PanelSnowMission/Reward/Label"));
		Run(r, "click ButtonCloseSnowMission");
		Assert.False(Open("DownPanel/SnowLbl"));
		Run(r, "click ButtonSnow", "click ButtonCollect", "wait 0.1");
		// Each group of four levels is missing 3 + 2 + 1 + 0 = 6 stars, so four groups give 24.
		Assert.Equal("27", Text("PanelSnow/SnowNum"));	// stars still to win: 12 levels below 3 stars, plus 3 for level 17
		Transform btns = Engine.FindPath("PanelSnow/BtnPanel", true).transform;
		// Buttons are named by level number, and only levels still short of three stars get one.
		Assert.Equal("1,2,3,5,6,7,9,10,11,13,14,15,17", string.Join(",", btns.Cast<Transform>().Select(t => t.name)));
		Run(r, "click ButtonCloseSnow", "click ButtonSnow", "click ButtonCollect", "wait 0.1");	// opened again: the same buttons
		Assert.Equal("27", Text("PanelSnow/SnowNum"));
		Assert.Equal(13, btns.childCount);
		// 480 is the page width that the swipe comment below scales by 0.0025.
		Assert.Equal(new Vector3(480 - 165, 100, 0), btns.Find("17").localPosition);	// page 2
		// Swipe left to page 2: the panel moves by a page (480 * 0.0025) and page marker di1 is current.
		Engine.SetMouse(new Vector3(600, 1270, 0)); Engine.SetMouseButton(0, true); Engine.Step();
		for (int i = 1; i <= 5; i++) { Engine.SetMouse(new Vector3(600 - 100 * i, 1270, 0)); Engine.Step(); }
		Engine.SetMouseButton(0, false); Engine.Step();
		Assert.Equal(-1.2f, btns.position.x, 3);
		Assert.Equal(0.7f, Engine.FindPath("PanelSnow/di1", true).GetComponent<UI2DSprite>().color.a, 3);
		// Picking level 14 on page 2 opens PanelPlay for it and saves it as the level to play.
		Run(r, "click BtnPanel/14", "wait 0.3");
		Assert.Equal("14", Text("PanelPlay/bg/Panel/LevelNumber"));
		Assert.Equal(14, PlayerPrefs.GetInt("MathThree_Level_Name"));
		Assert.Empty(Engine.Errors);
		r = Map("\"SnowTotalNumber\":400,\"SnowRewardNomber\":8");	// the last reward claimed
		// With all rewards claimed, the claim button gives way to ButtonCollect.
		Run(r, "click ButtonSnow", "click ButtonSnowReward", "wait 2.5", "click ButtonCloseSnowMission", "click ButtonSnow");
		Assert.True(Open("PanelSnowMission/ButtonCollect") && !Open("PanelSnowMission/ButtonSnowReward"));
		Assert.Equal("340", Text("PanelSnowMission/Num"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GiftPanelShowsOnePageAndCloses() {
		var r = Map();
		Run(r, "click ButtonGift", "wait 0.6");
		// Exactly one of the three gift pages is open.
		Assert.Equal(1, new[] { "Gift1", "Gift2", "Gift3" }.Count(g => Open("PanelGift/" + g)));
		r.Exec("click ButtonCloseGift");
		Assert.False(Open("UI Root/PanelGift"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PetAdsPanelOnListedLevelLeadsToPets() {
		var r = Map("\"global_item_level_num\":20,\"global_item_coin_count\":5000");
		// Level 17's pad on World3D is touched while the player is at level 20; this opens the pet
		// ads panel.
		Run(r, "touch World3D/17/Pad", "wait 1");
		Assert.True(Open("UI Root/PanelPetAds"));
		string pet = Engine.FindPath("PanelPetAds/PetBg", true).GetComponent<UI2DSprite>().sprite2D.name;
		// The characters from index 7 of the sprite name are parsed as the index into
		// GameData.PetName that the Name label must match.
		Assert.Equal(GameData.PetName[int.Parse(pet.Substring(7))], Text("PanelPetAds/Name"));
		Assert.Equal("playMoveIn", Engine.FindPath("UI Root/PanelPetAds", true).GetComponent<Animation>().playing);
		Run(r, "click ButtonIknow", "wait 0.6");
		Assert.True(Open("UI Root/PanelPet"));
		Assert.False(Open("UI Root/PanelPetAds") || Open("UI Root/PanelPlay"));
		r.Exec("click PanelPet/BuyPetsButton");
		Assert.True(Open("UI Root/PanelBuyPets"));
		Assert.Equal(3, PetGameData.CurrentPageStay);
		Run(r, "click PanelBuyPets/PanelBuyPet/BuyButton", "wait 2");
		// The purchase takes the 5000 starting coins down to 1000, so the pet costs 4000.
		Assert.Equal(1000, Commondata.coin_count);
		// IndexOf(1) gives the first index whose entry is 1, and that id is used in the panel
		// paths below.
		int id = PetGameData.PetUnlockOrNot.IndexOf(1);
		Assert.True(Open("PanelBuyPets/PanelBuyPetOver/Pet" + id));
		Run(r, "click PanelBuyPetOver/CloseButton", "click PanelBuyPets/PanelBuyPet/BackButton");
		Assert.True(Open("UI Root/PanelPet/Pets/Pet" + id) && !Open("PanelPet/Select" + id + "/Lock"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CoinButtonPlaysRewardedVideoForCoins() {
		var r = Map();
		int coins = Commondata.coin_count;
		r.Exec("touch CoinBtn");
		Assert.True(Open("PanelAds/PanelEarnmoves"));
		r.Exec("click ButtonWatchVideo");
		Assert.Contains("ad: rewarded video shown", Engine.DeviceLog);
		// A watched video pays 1000 coins and closes the panel.
		Assert.Equal(coins + 1000, Commondata.coin_count);
		Assert.False(Open("PanelAds/PanelEarnmoves"));
		Assert.True(AppLovin.IsPreloadedInterstitialVideo());	// reloaded after the video closed
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FriendsRankingFetchedAndOrderedByLevelAndStars() {
		// Friend entries are id, name and score separated by semicolons; Cy's entry has no score
		// and does not appear in friends_score.
		var r = Map("\"haveSession\":1,\"FBStandIn_session\":1,\"FBStandIn_score\":123", "\"FBStandIn_friends\":\"2,Ann,201;3,Bob,45;4,Cy\"");
		var fb = FacebookMainWrapper.instance;
		r.Exec("wait 2.5");
		Assert.Equal(fb.userId, GameData.MyFbId);
		Assert.NotNull(WRPSampleListener.instance.MyProfilePic);
		// Scores come out in descending order with the player's own 123 placed among the friends.
		Assert.Equal(new[] { 201, 123, 45 }, GameData.friends_score);
		Run(r, "click Map/1", "wait 3.5");
		Transform grid = Engine.FindPath("FRank/Grid", true).transform;
		string cards = string.Join("|", grid.Cast<Transform>().Select(c => c.Find("FriendName").GetComponent<UILabel>().text + " "
			+ c.Find("Score_lv").GetComponent<UILabel>().text + " " + c.Find("Score_star").GetComponent<UILabel>().text + " "
			+ c.Find("RankNum").GetComponent<UISprite>().spriteName + " " + c.Find("HuangGuan").gameObject.activeSelf));
		// Each score splits into level and stars, for example 201 into level 20 and star 1. Rank
		// sprites run dian1 to dian3 in card order, and only the first card shows HuangGuan.
		Assert.Equal("Ann Level 20 Star 1 dian1 True|Local Player Level 12 Star 3 dian2 False|Bob Level 4 Star 5 dian3 False", cards);
		// The player's card, second in the list, shows the fetched profile picture.
		Assert.Same(WRPSampleListener.instance.MyProfilePic, grid.GetChild(1).Find("TouXiang").GetComponent<UITexture>().mainTexture);
		Assert.Empty(Engine.Errors);
	}
}
