/*
 * Drives the menu scene: page navigation, the exit dialog and quitting, the first start, choosing,
 * buying and upgrading pets, the shop, hearts, sharing and language. Menu clears statics left by
 * other scenes and starts a Runner on the menu, using a fresh prefs file unless one is passed in.
 * PetPanel reaches the pet panel through the main and room panels. Coins sets the coin count by
 * adding the difference, and On and Logged query the scene tree and the device log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	static GameDataManager Gdm { get { return Singleton<GameDataManager>.Instance; } }
	// Statics that other scenes leave behind are cleared, as on a fresh launch.
	static Runner Menu(string prefs = null) {
		PetGameData.CurrentPageStay = 0; PetGameData.exit_game = false; GameData.show_room = false; Commondata.isGotoBuyCoin = false;
		// Passing the same prefs to two Runners keeps the save between them, which the first-start
		// and language tests rely on.
		return new Runner(prefs ?? LoadTests.Prefs(), 1, "menu");
	}
	static bool On(string path) { return Engine.FindPath(path, true) != null; }
	static bool Logged(string part) { return Engine.DeviceLog.Any(l => l.Contains(part)); }
	/// <summary>
	/// Adds n minus the current count; going down, as from 5000 to 3999, adds a negative amount
	/// (-1001), which the pet buying test relies on.
	/// </summary>
	static void Coins(int n) { Gdm.addConin_Count(n - Commondata.coin_count); }
	static Runner PetPanel() {
		var r = Menu();
		r.Exec("click UI Root/MainPanel/PlayButton");
		r.Exec("click UI Root/RoomPanel/PetButton");
		r.Exec("wait 0.6");
		return r;
	}

	[Fact]
	public void NavigationBackKeyExitDialogAndQuit() {
		var r = PetPanel();
		Assert.True(On("UI Root/PetPanel") && !On("UI Root/RoomPanel"));
		r.Exec("click UI Root/PetPanel/BuyPetsButton");
		// The buy pets button sets the page to 3; each Escape steps back one page, to 2, 1 and
		// then 0, and the next Escape opens the exit dialog.
		Assert.Equal(3, PetGameData.CurrentPageStay);
		for (int page = 2; page >= 0; page--) { r.Exec("key escape"); Assert.Equal(page, PetGameData.CurrentPageStay); }
		Assert.True(On("UI Root/MainPanel") && !On("UI Root/ExitPanel"));
		r.Exec("key escape");
		// The banner and animation shown follow GameData.current_exit_animation: 0 plays
		// exitPanel, any other n plays exitPanel followed by n, and the banner's link ends in n +
		// 1.
		int n = GameData.current_exit_animation;
		Assert.True(On("UI Root/ExitPanel/Banner" + n));
		Animation anim = Engine.FindPath("UI Root/ExitPanel", true).GetComponent<Animation>();
		Assert.Equal(n == 0 ? "exitPanel" : "exitPanel" + n, anim.playing);
		Assert.Contains("UI Root/ExitPanel/Url: market://details?id=com.example.promo" + (n + 1), r.Exec("show"));
		r.Exec("click UI Root/ExitPanel/Banner" + n);
		Assert.Contains("url: market://details?id=com.example.promo" + (n + 1), Engine.DeviceLog);
		r.Exec("click UI Root/ExitPanel/NoButton");
		// No plays the same animation with _back added, and the panel is gone after its wait.
		Assert.Equal((n == 0 ? "exitPanel" : "exitPanel" + n) + "_back", anim.playing);
		r.Exec("wait 1.1");
		Assert.False(On("UI Root/ExitPanel"));
		r.Exec("click UI Root/MainPanel/MoreButton");
		r.Exec("click UI Root/MorePanel/RateButton");
		Assert.True(Logged("url: market://details?id=com.altaro.match"));
		r.Exec("key escape");
		r.Exec("click UI Root/ExitPanel/QuitButton");
		Assert.True(r.Quit);
		r = Menu();
		r.Exec("click UI Root/MainPanel/PlayButton");
		r.Exec("click UI Root/RoomPanel/RoomPlayButton");
		r.Exec("wait 0.6");
		Assert.Equal("map", Application.loadedLevelName);
		Assert.True(GameData.rewardPanel);
	}

	[Fact]
	public void FirstStartGivesCoinsOnceStampsMissionAndAsksForAds() {
		string prefs = LoadTests.Prefs();
		Menu(prefs).Exec("wait 0.1");
		Assert.Equal(1200, Commondata.coin_count);
		Assert.NotEqual("0", PlayerPrefs.GetString("MissionData", "0"));
		Assert.True(Logged("applovin interstitial shown"), string.Join("|", Engine.DeviceLog));
		Assert.True(Engine.DeviceLog.Any(l => l.StartsWith("ad: banner ") && l.EndsWith(" shown")), string.Join("|", Engine.DeviceLog));
		PlayerPrefs.SetInt("notificationIsClicked", 1);	// the reminders were switched on in the map
		PlayerPrefs.Save();
		// The same prefs path is started a second time; the count still reads 1200, so the coins
		// are granted only once.
		Menu(prefs);
		Assert.Equal(1200, Commondata.coin_count);
		// Counts log lines that mention Daily Reward, after the reminders flag was saved as set.
		Assert.Equal(7, Engine.DeviceLog.Count(l => l.Contains("Daily Reward")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ChooseOwnedPetLockedPetOnlyPreviews() {
		var r = Menu();
		// Pet 2 is bought before the room opens, so it is owned but not chosen; the room shows no
		// pet until Select2 is clicked.
		Gdm.BuyPets(2);
		r.Exec("click UI Root/MainPanel/PlayButton");
		Assert.True(On("UI Root/RoomPanel/Room/NoPet"));
		r.Exec("click UI Root/RoomPanel/PetButton");
		r.Exec("wait 0.6");
		Assert.False(On("UI Root/PetPanel/Select2/Lock"));
		Assert.True(On("UI Root/PetPanel/Select5/Lock"));
		r.Exec("click UI Root/PetPanel/Select2");
		Assert.Equal(2, PetGameData.current_click_pet_ID);
		Assert.True(On("UI Root/PetPanel/OwnedBar"));
		r.Exec("click UI Root/PetPanel/Select5");
		Assert.Equal(2, PetGameData.current_click_pet_ID);
		Assert.True(On("UI Root/PetPanel/LockedBar") && On("UI Root/PetPanel/Pets/Pet5"));
		string s = r.Exec("show");
		Assert.Contains("UI Root/PetPanel/Level: Lv.1", s);
		Assert.Contains("UI Root/PetPanel/Coins: 1,200", s);
		r.Exec("key escape");
		Assert.True(On("UI Root/RoomPanel/Room/Pet2"));
		Assert.Contains("UI Root/RoomPanel/Room/Level: Lv.1", r.Exec("show"));
	}

	[Fact]
	public void BuyRandomPetForCoinsOrOpenShop() {
		var r = PetPanel();
		// From 9000 coins the draw leaves 5000, a price of 4000, and unlocks exactly one pet,
		// which becomes the selected one.
		Coins(9000);
		r.Exec("click UI Root/PetPanel/BuyPetsButton");
		r.Exec("click UI Root/BuyPetsPanel/PanelBuyPet/BuyButton");
		r.Exec("wait 2");
		Assert.Equal(5000, Commondata.coin_count);
		Assert.Equal(1, PetGameData.PetUnlockOrNot.Sum());
		int id = PetGameData.PetUnlockOrNot.IndexOf(1);
		Assert.Equal(id, PetGameData.current_click_pet_ID);
		Assert.True(On("UI Root/BuyPetsPanel/PanelBuyPetOver/Pet" + id));
		r.Exec("click UI Root/BuyPetsPanel/PanelBuyPetOver/CloseButton");
		// The sum of levels plus unlock flags, so either one new pet or one level gain raises it
		// by 1.
		int total = PetGameData.AllPetsLv.Sum() + PetGameData.PetUnlockOrNot.Sum();
		r.Exec("click UI Root/BuyPetsPanel/PanelBuyPet/BuyRMBButton");	// the "real money" draw: no charge, no billing
		r.Exec("wait 2");
		Assert.Equal(5000, Commondata.coin_count);
		Assert.Equal(1, PlayerPrefs.GetInt("first_buy_pet"));
		Assert.Equal(total + 1, PetGameData.AllPetsLv.Sum() + PetGameData.PetUnlockOrNot.Sum());	// a new pet or a level
		r.Exec("click UI Root/BuyPetsPanel/PanelBuyPetOver/CloseButton");
		// 3999 is one coin short of the 4000 draw, so nothing is spent and the shop opens.
		Coins(3999);
		r.Exec("click UI Root/BuyPetsPanel/PanelBuyPet/BuyButton");
		Assert.Equal(3999, Commondata.coin_count);
		Assert.True(On("UI Root/PanelShop"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UpgradePetPaysPriceUpToLevelTen() {
		var r = PetPanel();
		Gdm.BuyPets(4);
		r.Exec("click UI Root/PetPanel/Select4");
		r.Exec("click UI Root/PetPanel/OwnedBar/UpgradeButton");
		r.Exec("wait 0.2");
		string s = r.Exec("show");
		Assert.Contains("Upgrade4/Cost: 500", s);
		Assert.Contains("Upgrade4/Skill1/NumBefore: 150", s);
		Assert.Contains("Upgrade4/Skill1/NumAfter: 170", s);
		// 100 coins is less than the 500 shown, so the shop opens and the pet stays at level 1.
		Coins(100);
		r.Exec("click UI Root/PetPanel/Upgrade4/UpgradeButton");
		Assert.True(On("UI Root/PanelShop"));
		Assert.Equal(1, PetGameData.AllPetsLv[4]);
		r.Exec("click UI Root/PanelShop/CloseButton");
		Coins(100000);
		for (int lv = 2; lv <= 10; lv++) {
			// The price to reach level lv is read at index lv - 1; for example, reaching level 2
			// charges PetUpdateLvNeedCoin[1].
			int price = PetGameData.PetUpdateLvNeedCoin[lv - 1], before = Commondata.coin_count;
			r.Exec("click UI Root/PetPanel/Upgrade4/UpgradeButton");
			r.Exec("wait 0.2");
			Assert.Equal(lv, PetGameData.AllPetsLv[4]);
			Assert.Equal(before - price, Commondata.coin_count);
			if (lv == 5) Assert.True(On("UI Root/PetPanel/Upgrade4/Slider/Unlock5") && !On("UI Root/PetPanel/Upgrade4/InfoButton2/Unlock5"));
		}
		// At level 10 the max marker replaces the upgrade button, and selecting a lower-level pet
		// brings the button back.
		Assert.True(On("UI Root/PetPanel/Upgrade4/Max") && !On("UI Root/PetPanel/Upgrade4/UpgradeButton"));
		r.Exec("click UI Root/PetPanel/Upgrade4/InfoButton1");
		r.Exec("wait 0.1");
		Assert.Contains("Upgrade4/SkillInfo/Value: 350", r.Exec("show"));
		r.Exec("click UI Root/PetPanel/Select0");	// a pet below level 10
		r.Exec("wait 0.2");
		Assert.True(On("UI Root/PetPanel/Upgrade4/UpgradeButton") && !On("UI Root/PetPanel/Upgrade4/Max"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShopSellsPackagesAndBoostersForCoins() {
		var r = Menu();
		// From 12000 coins, the first package costs 10000 and gives 3 each of two boosters; a
		// PropertyOne1 booster then costs 1800 and adds 3 more.
		Coins(12000);
		r.Exec("click UI Root/MainPanel/ShopButton");
		r.Exec("click UI Root/PanelShop/Packages/ZuHe1");
		Assert.Equal(2000, Commondata.coin_count);
		Assert.Equal(3, PropertyData.property_num_one);
		Assert.Equal(3, PropertyData.property_num_ref);
		r.Exec("click UI Root/PanelShop/BoosterTab");
		Assert.Contains("UI Root/PanelShop/BoosterTab: shop_001", r.Exec("show"));
		r.Exec("click UI Root/PanelShop/Boosters/PropertyOne1");
		Assert.Equal(200, Commondata.coin_count);
		Assert.Equal(6, PropertyData.property_num_one);
		r.Exec("click UI Root/PanelShop/Boosters/PropertyNine1");	// too few coins: back to the packages tab
		Assert.True(On("UI Root/PanelShop/Packages") && !On("UI Root/PanelShop/Boosters"));
		r.Exec("wait 0.5");
		// The log is cleared so the check sees only what Button_Coins_1 logs: a click sound, with
		// the coins both in memory and in the save left at 200.
		Engine.DeviceLog.Clear();
		Object.FindObjectOfType<LevelScneShopManager>().Button_Coins_1();
		Assert.Equal(new[] { "sound: button_click" }, Engine.DeviceLog);
		Assert.Equal(200, Commondata.coin_count);
		Assert.Equal(200, PlayerPrefs.GetInt("global_item_coin_count"));
		r.Exec("click UI Root/PanelShop/CloseButton");
		Assert.False(On("UI Root/PanelShop"));
	}

	[Fact]
	public void HeartsRefillForCoinsOrOpenShop() {
		var r = Menu();
		r.Exec("click UI Root/MainPanel/HeartButton");
		Assert.False(On("UI Root/PanelHeart"));
		Gdm.setHeartNum(2);	// a lost heart, with its reminder scheduled as GameUIManager.subtractHeart does
		int id = AndroidNotificationManager.instance.ScheduleLocalNotification("Heart", "Your life is full", 600);
		PlayerPrefs.SetInt("HeartNotisId", id);
		Coins(5000);
		r.Exec("click UI Root/MainPanel/HeartButton");
		// Buying refills to 5 hearts, resets the heart time to "0", takes 3000 of the 5000 coins
		// and cancels the reminder saved under HeartNotisId.
		r.Exec("click UI Root/PanelHeart/BuyButton");
		Assert.Equal(5, Gdm.getHeartNum());
		Assert.Equal("0", Gdm.getHeartTime());
		Assert.Equal(2000, Commondata.coin_count);
		Assert.True(Logged("notification cancelled: " + id));
		Gdm.setHeartNum(2);
		r.Exec("click UI Root/MainPanel/HeartButton");
		// With 2000 coins left the refill is unaffordable: hearts stay at 2, the shop opens with
		// isGotoBuyCoin set, and closing the shop returns to the heart panel.
		r.Exec("click UI Root/PanelHeart/BuyButton");
		Assert.Equal(2, Gdm.getHeartNum());
		Assert.True(On("UI Root/PanelShop") && Commondata.isGotoBuyCoin);
		r.Exec("click UI Root/PanelShop/CloseButton");
		Assert.True(On("UI Root/PanelHeart"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShareAndGooglePlayButtonsOpenTheirScreensAndFriends() {
		// The saved friends string holds two entries, which the friends panel counts and lists.
		var r = Menu(TestKit.Saved("", "\"GPStandIn_friends\":\"g1,Ann;g2,Bob\""));
		r.Exec("click UI Root/MainPanel/ShareButton");
		Assert.True(Logged("I found a Cool Match Game,the link is market://details?id=com.altaro.match, I was on 1 Stage."));
		r.Exec("click UI Root/MainPanel/GooglePlusButton");
		Assert.True(Logged("com.google.android.apps.plus"));
		// The panel opened by GoogleButton is checked only after a second click, with a wait
		// between the two clicks.
		r.Exec("click UI Root/MainPanel/GoogleButton");
		r.Exec("wait 0.5");
		r.Exec("click UI Root/MainPanel/GoogleButton");
		Assert.True(On("UI Root/GooglePanel"));
		r.Exec("click UI Root/GooglePanel/AchievementsButton");
		r.Exec("click UI Root/GooglePanel/LeaderboardsButton");
		Assert.True(Logged("achievements screen") && Logged("leaderboards screen"));
		r.Exec("click UI Root/GooglePanel/FriendsButton");
		r.Exec("wait 0.5");
		Assert.True(On("UI Root/GoogleFriendsPanel") && !On("UI Root/GooglePanel"));
		Assert.Equal("2 friends", TestKit.Text("GoogleFriendsPanel/Number"));
		Assert.Contains("UI Root/GoogleFriendsPanel/Grid/FriendItem(Clone)/name: Ann\n", r.Show());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MorePanelLanguageButtonsSwitchLabelsAndAreRemembered() {
		string prefs = TestKit.Saved("\"global_item_level_num\":9,\"global_item_isRated\":1");
		var r = Menu(prefs);
		// Choosing Chinese is saved: after quitting, a new map Runner on the same prefs shows the
		// target label in Chinese, and switching to English in the menu changes it back.
		r.Exec("click UI Root/MorePanel/ChineseButton"); r.Exec("quit");
		r = new Runner(prefs, 1, "map");	// a restart
		r.Exec("click 4"); r.Exec("wait 1");
		Assert.Equal("目标", TestKit.Text("TargetName"));
		foreach (string c in new[] { "scene menu", "click UI Root/MorePanel/EnglishButton", "scene map", "click 4", "wait 1" }) r.Exec(c);
		Assert.Equal("TARGET", TestKit.Text("TargetName"));
	}
}
