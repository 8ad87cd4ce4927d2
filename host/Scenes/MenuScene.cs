// Scene "menu" (build index 1): main page, pet room, pets, buy pets, upgrade, more, exit dialog, shop, hearts and the
// Facebook / Google Play buttons, built in code with the names, components and inspector references the scripts use.
using I2.Loc;
using UnityEngine;
using static SceneKit;

public static class MenuScene {
	/// <summary>
	/// Makes a child object called name under parent and turns it into a button that calls method
	/// on target, passing arg when it is given; returns the UIButton so callers can keep it or use
	/// its gameObject.
	/// </summary>
	static UIButton Btn(GameObject parent, string name, MonoBehaviour target, string method, object arg = null) {
		return Button(Obj(name, parent), target, method, arg);
	}
	/// <summary>
	/// Returns the label's object rather than the label, so it can go straight into GameObject
	/// fields; pass active false for labels that a script shows later.
	/// </summary>
	static GameObject Lbl(GameObject parent, string name, string text = "", bool active = true) {
		GameObject go = Label(parent, name, text).gameObject;
		go.SetActive(active);
		return go;
	}
	// Pet images: "Pet0".."Pet10" (and "NoPet" as index 11 for the room), hidden until a script shows one.
	static GameObject[] Pets(GameObject parent, int n = 11) {
		// With n 11 the slots are Pet0..Pet10 with sprites chongwu1..chongwu11; with n 12 (the
		// room) slot 11 becomes NoPet.
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) {
			a[i] = i < 11 ? SceneKit.Sprite(parent, "Pet" + i, "chongwu" + (i + 1) + "_idle1_").gameObject : SceneKit.Sprite(parent, "NoPet", "nopet").gameObject;
			a[i].SetActive(false);
		}
		return a;
	}
	static void Clips(GameObject go, params string[] names) {
		// Each name gets a new, empty AnimationClip, so the Animation component holds a clip under
		// every name the panel scripts play, even though the clips have no keys.
		Animation anim = Add<Animation>(go);
		foreach (string n in names) anim.AddClip(new AnimationClip(), n);
	}

	// The pets panel petP (select buttons with locks, the shown pet, its bar (0 locked, 1 owned), level, coins, upgrade
	// panels) and the buy pets panel bp (draw page, result page, effect); room is the pet room shown the chosen pet (none
	// on the map), nav's methods buyPets, backPets and backBuy move between the panels.
	public static BuyPets PetPanels(GameObject petP, GameObject bp, AudioPlayer ap, PetRoomScript room, MonoBehaviour nav, string buyPets, string backPets, string backBuy) {
		// The pet info manager, data manager and upgrade script all sit on petP itself, so the
		// menu can later fetch the data manager with GetComponent.
		PetInfoManager pim = Add<PetInfoManager>(petP);
		pim.ap = ap;
		pim.petRoom = room;
		pim.pets = Pets(Obj("Pets", petP));
		PetDataManager pdm = Add<PetDataManager>(petP);
		UpgradePet up = Add<UpgradePet>(petP);
		up.ap = ap;
		pdm.PetLocks = new GameObject[11];
		// Select buttons pass the pet index as a string to ShowPetInfo, and PetLocks[i] is the
		// lock sprite parented to button i, so hiding a lock affects only that pet's button.
		for (int i = 0; i < 11; i++) pdm.PetLocks[i] = SceneKit.Sprite(Btn(petP, "Select" + i, pim, "ShowPetInfo", i.ToString()).gameObject, "Lock", "lock").gameObject;
		pim.downBars = new GameObject[] { Lbl(petP, "LockedBar", "Locked", false), Lbl(petP, "OwnedBar", "Owned", false) };
		// The buy and upgrade buttons are children of the hidden bars, so they appear only while
		// their bar is shown.
		Btn(pim.downBars[0], "BuyButton", nav, buyPets);
		Btn(pim.downBars[1], "UpgradeButton", up, "UpgradeButton");
		Add<PetInfoLevel>(Lbl(petP, "Level"));
		Add<PetPanelCoinNum>(Lbl(petP, "Coins"));
		Btn(petP, "BuyPetsButton", nav, buyPets);
		Btn(petP, "BackButton", nav, backPets);
		up.upgradePanels = new GameObject[11];
		for (int i = 0; i < 11; i++) {
			// One hidden upgrade panel per pet, indexed the same way as the Select buttons and the
			// pet images.
			GameObject u = up.upgradePanels[i] = Obj("Upgrade" + i, petP, false);
			UpgradePetCostCoin cost = Add<UpgradePetCostCoin>(Lbl(u, "Cost"));
			// The upgrade button, the MAX label and the effect belong to the cost script of this
			// panel; MAX and the effect start hidden.
			cost.UpgradeButton = Btn(u, "UpgradeButton", cost, "OnclickUpgrade").gameObject;
			cost.MaxLabel = Lbl(u, "Max", "MAX", false);
			cost.UpgradeEffect = Obj("Effect", u, false);
			Btn(u, "CloseButton", up, "ColseUpgradeButton");
			// A single SkillInfo popup per upgrade panel is shared by all the skill info buttons
			// of that pet.
			GameObject sp = Obj("SkillInfo", u, false);
			Add<UpdateSkillNum>(Lbl(sp, "Value"));
			Add<UpdateSkillCoinSingle>(Lbl(sp, "Coin"));
			int skills = i < 4 ? 1 : i < 9 ? 2 : 3;	// pets 1-4 one skill, 5-9 two, 10-11 three
			for (int k = 1; k <= skills; k++) {
				// Skill children are numbered from 1, and skill_num holds that same number; for
				// example, pet index 9 gets Skill1..Skill3.
				UpgradePetInfoPanelUiChange info = Add<UpgradePetInfoPanelUiChange>(Obj("Skill" + k, u));
				info.skill_num = k;
				info.lv_before = Lbl(info.gameObject, "LvBefore");
				info.lv_after = Lbl(info.gameObject, "LvAfter");
				info.lv_before_num = Lbl(info.gameObject, "NumBefore");
				info.lv_after_num = Lbl(info.gameObject, "NumAfter");
				GameObject ib = Obj("InfoButton" + k, u);
				SkillInfo si = Add<SkillInfo>(ib);
				Button(ib, si, "ShowSkillInfo");
				si.ap = ap;
				si.PetSkillNum = k;
				si.skill_info = sp;
				// The close button is added only once, on the first skill, because sp is shared;
				// adding it for each k would stack two or three close buttons on the popup.
				if (k == 1) {
					si.label_skill_intro = Lbl(ib, "Intro", "Max level");
					si.label_skill_intro1 = Lbl(ib, "Intro1", "Upgrade to raise the skill");
					Btn(sp, "CloseButton", si, "CloseSkillInfo");
				}
				// Skill 2 gets the Lv.5 unlock label and skill 3 the Lv.8 one, matching the Lock5
				// and Lock8 slider marks below.
				if (k == 2) si.UnlockSkillLabel = Lbl(ib, "Unlock5", "Unlock at Lv.5");
				if (k == 3) si.UnlockSkillLabel_8 = Lbl(ib, "Unlock8", "Unlock at Lv.8");
			}
			if (skills > 1) {
				// Only panels with two or more skills get a slider; the Lv.8 lock pair is added
				// only for three-skill pets, so for two-skill pets LockSilder_8 and UnlockSilder_8
				// stay unset.
				UnlockUpgradeSilder sl = Add<UnlockUpgradeSilder>(Obj("Slider", u));
				sl.LockSilder_5 = SceneKit.Sprite(sl.gameObject, "Lock5", "lock").gameObject;
				sl.UnlockSilder_5 = SceneKit.Sprite(sl.gameObject, "Unlock5", "unlock").gameObject;
				if (skills > 2) {
					sl.LockSilder_8 = SceneKit.Sprite(sl.gameObject, "Lock8", "lock").gameObject;
					sl.UnlockSilder_8 = SceneKit.Sprite(sl.gameObject, "Unlock8", "unlock").gameObject;
				}
			}
		}
		// buy pets: draw page, result page, effect
		BuyPets buy = Add<BuyPets>(bp);
		buy.ap = ap;
		buy.petmanager = pim;
		// The draw page starts visible, while the result page and the effect start hidden.
		GameObject pb = buy.PanelBuyPet = Obj("PanelBuyPet", bp);
		Btn(pb, "BuyButton", buy, "buyPets");
		Btn(pb, "BuyRMBButton", buy, "buyPets_costRMB");
		Btn(pb, "BackButton", nav, backBuy);
		Add<PetPanelCoinNum>(Lbl(pb, "Coins"));
		GameObject po = buy.PanelBuyPetOver = Obj("PanelBuyPetOver", bp, false);
		// The result page uses the default 11 images, so it has no NoPet slot.
		buy.pets = Pets(po);
		buy.PetGrade = Label(po, "Grade");
		buy.label_oldpet = Lbl(po, "OldPet", "Congratulations", false);
		GameObject lu = buy.lvUpgrade = Obj("LvUpgrade", po, false);
		buy.lv_before = Label(lu, "LvBefore");
		buy.lv_after = Label(lu, "LvAfter");
		Btn(po, "CloseButton", buy, "CloseBuyPet");
		buy.Effect = Obj("Effect", bp, false);
		Add<ParticleSystem>(buy.Effect);
		// The BuyPets is returned so that Build can hand it the shop panel once the shop exists.
		return buy;
	}

	public static void Build() {
		GameObject root = Obj("UI Root", null, false);	// activated when complete, so Awake/OnEnable see every reference set
		AudioPlayer ap = AudioSetup.Add(root);
		MainButton mb = Add<MainButton>(root);
		mb.ap = ap;
		GameObject camGo = Obj("Camera", root);
		// The MainCamera tag is what makes Camera.main find this camera.
		camGo.tag = "MainCamera";
		Camera cam = Ortho(camGo);
		Add<UICamera>(camGo);
		Add<CameraAdapt>(camGo).nguiCamera = cam;

		// main page
		GameObject main = mb.MainPanel = Obj("MainPanel", root);
		Btn(main, "PlayButton", mb, "PlayButton");
		mb.soundbutton = Btn(main, "SoundButton", mb, "SoundButton");
		mb.musicbutton = Btn(main, "MusicButton", mb, "MusicButton");
		Add<UISprite>(mb.soundbutton.gameObject);	// shows the state sprites sound_01..04
		Add<UISprite>(mb.musicbutton.gameObject);
		Btn(main, "MoreButton", mb, "MoreButton");
		Btn(main, "ShopButton", mb, "OpenShop");
		Btn(main, "HeartButton", mb, "OpenHeartShop");
		Btn(main, "ShareButton", mb, "RatingButton");
		Btn(main, "GooglePlusButton", mb, "GooglePlusShare");
		Btn(main, "CleanDataButton", mb, "CleanAllData");
		Add<GoogleAddBtn>(Obj("PlusOneButton", main));
		Add<CoinNumber>(Lbl(main, "Coins", "0"));
		HeartUIManager hu = Add<HeartUIManager>(Obj("Hearts", main));
		hu.heart_num = Label(hu.gameObject, "Num");
		hu.heart_cd = Label(hu.gameObject, "Time");
		UIButton fb = Btn(main, "FBButton", mb, "FBButton");
		FBManager fbm = Add<FBManager>(fb.gameObject);
		// ClickFB is added to the FB button's onClick list beside the MainButton call that Btn set
		// up, so a click reaches both scripts.
		fb.onClick.Add(new EventDelegate(fbm, "ClickFB"));
		fbm.FBSprite = fb;
		Add<UISprite>(fb.gameObject);	// f / f_in
		Add<FBLoginState>(fb.gameObject).FBSprite = fb;
		GoogleLogin gl = Add<GoogleLogin>(Obj("GoogleButton", main));
		Button(gl.gameObject, gl, "buttonClicked");
		GameObject av = Obj("Avatar", main);
		DrawImage di = Add<DrawImage>(av);
		di.rawPicTexture = Add<SpriteRenderer>(av);
		// The default avatar is a blank 61 x 61 texture made into a sprite with a centred pivot at
		// 100 pixels per unit.
		di.DogTexture = UnityEngine.Sprite.Create(new Texture2D(61, 61), new Rect(0, 0, 61, 61), new Vector2(0.5f, 0.5f), 100);
		di.DogTexture.name = "dog";
		GameObject pic = Obj("Picture", main);
		Add<UITexture>(pic);
		Add<MyProfilePicture>(pic);

		// pet room
		GameObject room = mb.RoomPanel = Obj("RoomPanel", root, false);
		PetRoomScript pr = Add<PetRoomScript>(Obj("Room", room));
		// Twelve images are made here so that index 11, NoPet, exists for a room without a pet.
		pr.PetKinds = Pets(pr.gameObject, 12);
		pr.PetLv = Lbl(pr.gameObject, "Level");
		Btn(room, "RoomPlayButton", mb, "RoomPlayButton");
		Btn(room, "PetButton", mb, "PetButton");
		Btn(room, "BackButton", mb, "Back_MainPanel");
		Add<CoinNumber>(Lbl(room, "Coins", "0"));

		// pets and buy pets (shared with the map's pet promo)
		GameObject petP = mb.PetPanel = Obj("PetPanel", root, false);
		// The three strings are MainButton method names, since mb is passed as nav; BuyPetsPanel
		// is created and assigned inline here.
		BuyPets buy = PetPanels(petP, mb.BuyPetsPanel = Obj("BuyPetsPanel", root, false), ap, pr, mb, "BuyPets", "Back_PetPanel", "Back_BuyPetPanel");
		// This has to come after PetPanels, which is what adds the PetDataManager to petP.
		mb.PDM = petP.GetComponent<PetDataManager>();

		// more page (slides in and out by its clips)
		GameObject more = mb.MorePanel = Obj("MorePanel", root);
		Clips(more, "morePanel", "closeMorePanel");
		Label(more, "Title", "More");
		Btn(more, "BackButton", mb, "Back_MorePanel");
		// apdroidAppUrl is read once, now, and that value becomes the button's argument.
		Btn(more, "RateButton", mb, "OpenUrl", mb.apdroidAppUrl);
		// Each language button is named after its language with Button appended, and its label
		// shows the language name.
		foreach (string l in LocalizationManager.Languages) Add<SetLanguage>(Lbl(more, l + "Button", l))._Language = l;	// a language switch per language of I2Languages.json

		// exit dialog with three cross-promo banners (urls are inspector values; placeholders here)
		GameObject ex = mb.ExitPanel = Obj("ExitPanel", root, false);
		ExitRandomAnimation era = mb.radomAnimation = Add<ExitRandomAnimation>(ex);
		Clips(ex, "exitPanel", "exitPanel1", "exitPanel2", "exitPanel_back", "exitPanel1_back", "exitPanel2_back");
		era.app_urls = new string[] { "market://details?id=com.example.promo1", "market://details?id=com.example.promo2", "market://details?id=com.example.promo3" };
		era.banners = new GameObject[3];
		// Banner i opens app_urls[i] through MainButton.OpenUrl, and banners stores the button
		// objects themselves.
		for (int i = 0; i < 3; i++) era.banners[i] = Button(SceneKit.Sprite(ex, "Banner" + i, "banner" + i).gameObject, mb, "OpenUrl", era.app_urls[i]).gameObject;
		era.banner_url = Label(ex, "Url");
		Btn(ex, "NoButton", mb, "ExitNo");
		Btn(ex, "QuitButton", mb, "QuitGame");

		// shop: tabs, arrow, packages, boosters, coin packs
		GameObject shop = mb.ShopPanel = buy.ShopPanel = Obj("PanelShop", root, false);
		LevelScneShopManager sm = Add<LevelScneShopManager>(shop);
		sm.audioPlayer = ap;
		sm.coinNum = Label(shop, "Coins");
		sm.button_package = Btn(shop, "PackageTab", sm, "ButtonPackge").gameObject;
		sm.button_booster = Btn(shop, "BoosterTab", sm, "ButtonBooster").gameObject;
		sm.button_coins = Btn(shop, "CoinsTab", sm, "ButtonCoins").gameObject;
		foreach (GameObject t in new GameObject[] { sm.button_package, sm.button_booster, sm.button_coins }) Add<UISprite>(t);	// shop_000 / shop_001
		sm.jian_tou = Obj("Arrow", shop);
		Add<TweenPosition>(sm.jian_tou);
		sm.panel_package = Obj("Packages", shop);
		// These button names map to handler names, for example ZuHe2 calls Button_Package_ZuHe2.
		for (int n = 1; n <= 3; n++) Btn(sm.panel_package, "ZuHe" + n, sm, "Button_Package_ZuHe" + n);
		sm.panel_booster = Obj("Boosters", shop, false);
		// There are five boosters with two buttons each, making ten; for example PropertyH2 calls
		// Button_Booster_PropertyH2.
		foreach (string b in new string[] { "PropertyOne", "PropertyNine", "PropertyH", "PropertyV", "PropertyReFreash" })
			for (int n = 1; n <= 2; n++) Btn(sm.panel_booster, b + n, sm, "Button_Booster_" + b + n);
		sm.panel_coins = Obj("CoinPacks", shop, false);
		// These buttons are named Coins1..Coins5 but call Button_Coins_1..Button_Coins_5.
		for (int n = 1; n <= 5; n++) Btn(sm.panel_coins, "Coins" + n, sm, "Button_Coins_" + n);
		sm.effect_button = Prefab("ShopEffect");
		Btn(shop, "CloseButton", sm, "ShopHide");

		// heart refill panel
		GameObject hp = mb.HeartShop = sm.heartPanel = Obj("PanelHeart", root, false);
		HeartPanelManager hpm = Add<HeartPanelManager>(hp);
		hpm.heart_num = Label(hp, "Num");
		hpm.shopCoinPanel = shop;
		hpm.heartPanel = hp;
		// This is the main page's Hearts count label, so the panel and the top bar both refer to
		// the same label.
		hpm.topHeartLbl = hu.heart_num;
		// The price text is set once from ConfigData at build time.
		Label(hp, "Price", ConfigData.buyHeartCoin.ToString());
		Btn(hp, "BuyButton", hpm, "BuyButtonCallBack");
		Btn(hp, "CloseButton", hpm, "CloseMyself");

		// Facebook login-ok and logout panels
		mb.FBLoginOk = Obj("FBLoginOk", root, false);
		Label(mb.FBLoginOk, "Title", "Facebook connected");
		Btn(mb.FBLoginOk, "OkButton", mb, "CloseLoginOK");
		// The service object must already exist, because FindObjectOfType returns null when none
		// is found and this assignment would then throw; ServiceSetup.Build creates that object.
		Object.FindObjectOfType<FacebookMainCallback>().LoginOkPanel = mb.FBLoginOk;	// the callback kept across scenes opens it
		fbm.FbLogoutPanel = Obj("FBLogoutPanel", root, false);
		Label(fbm.FbLogoutPanel, "Title", "Log out of Facebook?");
		Btn(fbm.FbLogoutPanel, "OkButton", fbm, "LogOutOk");
		Btn(fbm.FbLogoutPanel, "NoButton", fbm, "LogOutNot");

		// Google Play panel (achievements, leaderboards) and friends list
		GameObject gp = gl.GameCenterPanel = Obj("GooglePanel", root, false);
		Label(gp, "Title", "Google Play");
		// Each of these components is added to gp and used directly as its button's target.
		Btn(gp, "AchievementsButton", Add<GoogleAchievements>(gp), "ShowGoogleAchievements");
		Btn(gp, "LeaderboardsButton", Add<GoogleLeaderBoards>(gp), "ShowGoogleLoaderBoards");
		Btn(gp, "CloseButton", gl, "closeGooglePanel");
		GameObject fp = Obj("GoogleFriendsPanel", root, false);
		GoogleFriendsList gf = Add<GoogleFriendsList>(fp);
		gf.friendNumber = Label(fp, "Number");
		gf.friendsParent = Obj("Grid", fp);
		gf.googleServicePanel = gp;
		// The FriendItem template holds a Number label, an Icon texture and a name label;
		// friendPre points at it.
		GameObject item = Prefab("FriendItem");
		Label(item, "Number");
		Add<UITexture>(Obj("Icon", item));
		Label(item, "name");
		gf.friendPre = item;
		Btn(gp, "FriendsButton", gf, "showPanel");
		Btn(fp, "CloseButton", gf, "closePanel");

		// Objects created inactive, such as the panels and hidden labels, stay hidden when the
		// root becomes active.
		root.SetActive(true);
	}
}
