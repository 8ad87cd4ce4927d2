// Scene "map": level select (NGUI buttons "Map/1".."Map/100" and the curved 3-D world "World3D/1".."World3D/100",
// touched at "N/Pad"), play panel, hearts, shop, rate prompt, feature hints, free-pet panels, bottom bar; blank
// placeholders stand for art. The reward panels are added by MapRewardPanels.Build(uiRoot).
using I2.Loc;
using UnityEngine;
using static SceneKit;

public static class MapScene {
	static T[] Three<T>(GameObject parent, string prefix, System.Func<GameObject, string, T> make) {
		T[] r = new T[3];
		for (int i = 0; i < 3; i++) r[i] = make(parent, prefix + (i + 1));
		return r;
	}
	static GameObject Text3D(GameObject parent, string name, string text, bool active = true) {
		GameObject g = Obj(name, parent, active);
		Add<TextMesh>(g).text = text;
		return g;
	}

	// For `show`: the NGUI map's world y and the 3-D camera's z.
	public static string Where() {
		System.Func<float, string> f = v => v.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
		return "UI Root/Map: y " + f(GameObject.Find("UI Root/Map").transform.position.y) + "\nMain Camera: z " + f(GameObject.Find("Main Camera").transform.position.z) + "\n";
	}

	public static void Build() {
		GameObject uiRoot = Obj("UI Root");
		float scale = 2f / Screen.height;	// as NGUI's UI Root scales itself: the screen's height is 2 world units
		uiRoot.transform.localScale = new Vector3(scale, scale, scale);
		AudioPlayer ap = AudioSetup.Add(uiRoot);
		PanelManager pm = Add<PanelManager>(uiRoot);
		pm.audioPlayer = ap;
		GameObject cam = Obj("Camera", uiRoot);
		Add<UICamera>(cam);
		Add<CameraAdapt>(cam).nguiCamera = Ortho(cam);

		// NGUI level select: the map drags in y; each button is named by its level number.
		GameObject shieldPanel = Obj("ShieldPanel", uiRoot), shield = Panel("ShieldLayer", shieldPanel);
		GameObject map = Obj("Map", uiRoot);
		Add<MapMoveEvent>(map).map = map;
		MapBubbtonTextureChange mbt = Add<MapBubbtonTextureChange>(map);
		mbt.button_sprite_normal = new[] { Art("level_open"), Art("level_locked") };
		mbt.button_sprite_boss = new[] { Art("boss_open"), Art("boss_locked") };
		Sprite full = Art("star_full"), empty = Art("star_empty");
		for (int i = 1; i <= 100; i++) {
			GameObject b = Obj(i.ToString(), map);
			b.transform.localPosition = new Vector3(i % 2 == 0 ? 100 : -100, 56 * (i - 1), 3 * i / scale);	// world z as World3D's level: ButtonClickScript finds this one by name
			GameObject bg = Obj("Bg", b);
			UISprite[] stars = Three(bg, "Sprite ", (p, n) => Sprite(p, n, "star_empty"));
			Label(b, "Label");
			Sprite(b, "Background", "level_open");
			AnimClips(b, "LevelBtnScale");
			Add<UIButtonExtended>(b);
			ButtonSprite bs = Add<ButtonSprite>(b);
			bs.audioPlayer = ap; bs.fullbg = Art("level_open"); bs.emptybg = Art("level_locked"); bs.shieldLayer = shield;
			Button(b, bs, "openPlayPanel");
			ScoreStarFromMemory sc = Add<ScoreStarFromMemory>(b);
			sc.fullStar = full; sc.emptyStar = empty; sc.stars_1 = stars[0]; sc.stars_2 = stars[1]; sc.stars_3 = stars[2];
		}
		Obj("click", uiRoot, false);

		// Top bar: hearts, coins, snow, heart and shop buttons.
		GameObject top = Obj("TopBar", uiRoot);
		HeartUIManager hum = Add<HeartUIManager>(top);
		hum.heart_num = Label(top, "HeartNum");
		hum.heart_cd = Label(top, "HeartTime");
		Add<CoinNumber>(Label(top, "CoinNum").gameObject);
		pm.topSnowNumber = Label(top, "SnowNum");
		SpriteButton(top, "ButtonHeart", pm, "OpenHeartPanel");
		SpriteButton(top, "ButtonShop", pm, "OpenShopPanel");

		// Bottom bar: badges (lucky spin, snow, cookie) and the way back.
		GameObject down = Obj("DownPanel", uiRoot);
		DownPanelManager dpm = Add<DownPanelManager>(down);
		dpm.ap = ap;
		dpm.LuckySpinLbl = Panel("LuckySpinLbl", down, true);
		GameObject[] badges = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			badges[i] = Panel(i == 0 ? "SnowLbl" : "CookieLbl", down, true);
			Label(Obj("bg", badges[i]), "Label");
		}
		dpm.SnowLbl = badges[0]; dpm.CookieLbl = badges[1];
		SpriteButton(down, "ButtonBack", dpm, "backLoadingScene");

		// Play panel: bg holds the goals (TargetManager) and stars (StarsManager); both start with the first opening.
		GameObject pp = Obj("PanelPlay", uiRoot, false), ppBg = Obj("bg", pp), box = Panel("Panel", ppBg, true);
		PanelPlay play = Add<PanelPlay>(pp);
		play.audioPlayer = ap; play.shieldLayer = shield; play.bg = ppBg; play.bg2 = box;
		AnimClips(box, "playMoveIn", "playMoveOut");
		play.LevelNumber = Label(box, "LevelNumber");
		GameObject[] pstars = Three(box, "Star", (p, n) => Panel(n, p));
		play.stars_1 = pstars[0]; play.stars_2 = pstars[1]; play.stars_3 = pstars[2];
		StarsManager sm = Add<StarsManager>(ppBg);
		sm.stars_1 = pstars[0]; sm.stars_2 = pstars[1]; sm.stars_3 = pstars[2];
		TargetManager tm = Add<TargetManager>(ppBg);
		tm.TargetName = Label(box, "TargetName");
		Add<Localize>(tm.TargetName.gameObject);
		tm.TargetGroup = new UISprite[6]; tm.TargetTypeUILable = new UILabel[6]; tm.skin = new UISprite[26];
		for (int i = 0; i < 6; i++) {
			tm.TargetGroup[i] = Sprite(box, "Target" + i);
			tm.TargetGroup[i].transform.localPosition = new Vector3(-150 + 60 * i, -40, 0);
			Sprite(tm.TargetGroup[i].gameObject, i == 0 ? "bg" : "bg " + i);
			tm.TargetTypeUILable[i] = Label(tm.TargetGroup[i].gameObject, "count");
		}
		GameObject skins = Obj("Skins", pp, false);
		for (int i = 0; i < 26; i++) tm.skin[i] = Sprite(skins, "skin" + (i + 1), "piece" + (i + 1));
		SpriteButton(box, "ButtonPlay", play, "PlayGame");
		SpriteButton(box, "ButtonClosePlay", play, "CLoseLayer");
		GameObject fbBar = Obj("FaceBookBar", ppBg);
		play.bgFaceBookBar = fbBar;
		AnimClips(fbBar, "playFaceBookBarMoveIn", "playFaceBookBarMoveOut");
		FBLoginInLevelScene fbl = Add<FBLoginInLevelScene>(fbBar);
		fbl.FBLoginPanel = play.FBook = Obj("FBook", fbBar);
		fbl.FriendsPanel = play.FRank = Obj("FRank", fbBar, false);
		SpriteButton(play.FBook, "ButtonFBLogin", fbl, "FBConnection");

		// Shop (as in the menu): tabs, packages, boosters, coin packs (sound only), close.
		GameObject shop = Panel("PanelShop", uiRoot);
		LevelScneShopManager lsm = Add<LevelScneShopManager>(shop);
		pm.shopPanel = shop;
		lsm.audioPlayer = ap;
		lsm.coinNum = Label(shop, "CoinNum");
		lsm.jian_tou = Obj("JianTou", shop);
		Add<TweenPosition>(lsm.jian_tou).enabled = false;
		lsm.effect_button = Prefab("ShopEffect");
		lsm.button_package = SpriteButton(shop, "ButtonPackage", lsm, "ButtonPackge");
		lsm.button_booster = SpriteButton(shop, "ButtonBooster", lsm, "ButtonBooster");
		lsm.button_coins = SpriteButton(shop, "ButtonCoins", lsm, "ButtonCoins");
		lsm.panel_package = Panel("Packages", shop, true);
		lsm.panel_booster = Panel("Boosters", shop, true);
		lsm.panel_coins = Panel("Coins", shop, true);
		for (int i = 1; i <= 3; i++) SpriteButton(lsm.panel_package, "Button_Package_ZuHe" + i, lsm, "Button_Package_ZuHe" + i);
		foreach (string k in new[] { "One", "Nine", "H", "V", "ReFreash" })
			for (int i = 1; i <= 2; i++) SpriteButton(lsm.panel_booster, "Button_Booster_Property" + k + i, lsm, "Button_Booster_Property" + k + i);
		for (int i = 1; i <= 5; i++) SpriteButton(lsm.panel_coins, "Button_Coins_" + i, lsm, "Button_Coins_" + i);
		SpriteButton(shop, "ButtonCloseShop", lsm, "ShopHide");

		// Heart refill panel.
		GameObject heart = Panel("PanelHeart", uiRoot);
		HeartPanelManager hpm = Add<HeartPanelManager>(heart);
		pm.heartPanel = lsm.heartPanel = hpm.heartPanel = heart;
		pm.shieldLayer = hpm.shildPanel = shield;
		hpm.heart_num = Label(heart, "HeartNum");
		hpm.shopCoinPanel = shop; hpm.GameMap = map; hpm.topHeartLbl = hum.heart_num;
		SpriteButton(heart, "ButtonBuy", hpm, "BuyButtonCallBack");
		SpriteButton(heart, "ButtonCloseHeart", hpm, "CloseMyself");

		// Rate prompt, the unnamed panelShow, the daily reward (filled by MapRewardPanels), free pets.
		pm.ratePanel = Panel("PanelRate", uiRoot);
		SpriteButton(pm.ratePanel, "ButtonRate", pm, "StartRate");
		SpriteButton(pm.ratePanel, "ButtonCloseRate", pm, "OpenRatePanel");
		pm.panelShow = Panel("PanelShow", uiRoot);
		SpriteButton(pm.panelShow, "ButtonClosePanelShow", pm, "closePanelShow");
		pm.panelDailyReward = Obj("PanelDailyReward", uiRoot, false);
		foreach (string n in new[] { "PanelFreePet", "PanelFreePet1", "PanelFreePet2" }) {
			GameObject free = Panel(n, uiRoot);
			Opener(free, "ButtonClose", free, false);
		}

		// Feature hint (spin, snow, cookie).
		GameObject guide = Obj("LevelGuide", uiRoot);
		GameObject labelBg = Panel("SpriteLabelBg", Obj("Panel", guide));
		Obj("SpriteMan", labelBg);
		LevelScenGuideManager lg = Add<LevelScenGuideManager>(guide);
		lg.label = Label(labelBg, "Label").gameObject;
		Add<Localize>(lg.label);
		foreach (string n in new[] { "bgspin", "bgsnow", "bgcookie" }) Panel(n, guide);

		// The curved 3-D world: camera looking down the level path, levels with locks, numbers, stars and a touch pad.
		GameObject camGo = Obj("Main Camera");
		camGo.tag = "MainCamera";
		camGo.transform.position = new Vector3(0, 10, -57);
		camGo.transform.rotation = Quaternion.Euler(30, 0, 0);
		Add<Camera>(camGo);	// perspective: field of view 60, near plane 0.3
		GameObject world = Obj("World3D");
		ButtonClickScript bcs = Add<ButtonClickScript>(camGo);
		// ButtonClickScript puts the camera 30 units before the next level (the start point is 60 before level 1).
		bcs.startTransform = Obj("Start", world).transform;
		bcs.endTransform = Obj("End", world).transform;
		bcs.startTransform.position = new Vector3(0, 0, -57);
		bcs.endTransform.position = new Vector3(0, 0, 300);
		Add<BendRaycast>(camGo).ap = ap;
		GameObject coin = Obj("CoinBtn", camGo);
		coin.tag = "CoinBtn";
		coin.transform.localPosition = new Vector3(2, 0, 15);
		Add<BoxCollider>(coin).size = new Vector3(1, 0.2f, 1);
		for (int i = 1; i <= 100; i++) {
			GameObject lv = Obj(i.ToString(), world);
			lv.transform.position = new Vector3(i % 2 == 0 ? 2 : -2, 0, 3 * i);
			GameObject pad = Obj("Pad", lv);
			pad.tag = "LevelTag";
			Add<BoxCollider>(pad).size = new Vector3(1, 0.2f, 1);
			Text3D(lv, "text", "");
			Text3D(lv, "WEIKAIQI", "locked");
			Text3D(lv, "WEIKAIQI 1", "unlocked");
			GameObject st = Obj("Stars", lv);
			GameObject[] s3 = Three(st, "Star", (p, n) => Text3D(p, n, "star"));
			MapStarsControl msc = Add<MapStarsControl>(st);
			msc.stars_1 = s3[0]; msc.stars_2 = s3[1]; msc.stars_3 = s3[2];
			Add<ButtonControl>(lv);
		}

		MapRewardPanels.Build(uiRoot);
	}
}
