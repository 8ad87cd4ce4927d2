// The map's reward panels (daily reward, lucky wheel, missions, snow, gift, pet ads, video coins, friends ranking),
// added to the "map" scene by the reward-panels helper. MapScene already holds under uiRoot: PanelManager and the
// AudioPlayer on uiRoot, "PanelDailyReward" (empty, inactive; PanelManager.panelDailyReward), "DownPanel"
// (DownPanelManager), "Map" (MapMoveEvent), "PanelPlay", "PanelShop", "ShieldPanel/ShieldLayer", "PanelPlay/bg/FaceBookBar/FRank".
// The panels open from buttons on the bottom bar: DownPanel/ButtonLucky, ButtonSnow, ButtonCookie, ButtonGift.
using I2.Loc;
using UnityEngine;
using static SceneKit;

public static class MapRewardPanels {
	static Sprite[] Arts(params string[] names) { return System.Array.ConvertAll(names, Art); }
	static ParticleSystem Particles(GameObject parent, string name) { return Add<ParticleSystem>(Obj(name, parent, false)); }

	public static void Build(GameObject uiRoot) {
		AudioPlayer ap = uiRoot.GetComponent<AudioPlayer>();
		Transform ui = uiRoot.transform;
		GameObject map = ui.Find("Map").gameObject, shop = ui.Find("PanelShop").gameObject, play = ui.Find("PanelPlay").gameObject;
		GameObject shield = ui.Find("ShieldPanel/ShieldLayer").gameObject, down = ui.Find("DownPanel").gameObject;
		DownPanelManager dpm = down.GetComponent<DownPanelManager>();

		// Daily reward: days 1..7 (RewardSpriteChange), claim, reminder switch, close.
		GameObject daily = ui.Find("PanelDailyReward").gameObject;
		Add<UISprite>(daily).spriteName = "PanelDailyReward";
		PanelDailyReward pdr = Add<PanelDailyReward>(daily);
		pdr.ap = ap; pdr.GameMap = map;
		pdr.rewardSprite = Obj("Days", daily);
		string[] prizes = { "500 coins", "ref", "one", "nine", "h", "v", "2500 coins" };
		for (int i = 1; i <= 7; i++) {
			GameObject d = Obj(i.ToString(), pdr.rewardSprite);
			Label(d, "Prize", prizes[i - 1]);
			Sprite(d, "Background 1", "day_open");
			Sprite(d, "Background 2", "day_today");
			Sprite(d, "Sprite", "tick");
			AnimClips(d, "DailyAward");
			Add<RewardSpriteChange>(d);
		}
		pdr.rewardBtn = SpriteButton(daily, "ButtonReward", pdr, "Reward");
		pdr.checkBox = SpriteButton(daily, "ButtonNotification", pdr, "ReNotification");
		Add<UIButtonExtended>(pdr.checkBox);
		pdr.ckbNormal = Art("ckb_normal"); pdr.ckbCheck = Art("ckb_check");
		pdr.particleDailyReward = Particles(daily, "ParticleDailyReward");
		SpriteButton(daily, "ButtonCloseReward", pdr, "CLoseLayer");

		// Lucky wheel: arrow, halo, prize pop-up, free/cost label, spin and close.
		GameObject lucky = Panel("PanelLucky", uiRoot);
		PanelLucky pl = Add<PanelLucky>(lucky);
		pl.PanelShop = shop; pl.GameMap = map; pl.ap = ap; pl.downManage = dpm;
		pl.BgMusics = new[] { Clip("bgm"), Clip("bgm_lucky") };
		pl.coinLbl = Label(lucky, "CoinNum");
		GameObject wheel = Obj("Wheel", lucky);
		LuckySpin ls = Add<LuckySpin>(wheel);
		ls.ap = ap; ls.shieldLayer = shield;
		ls.ArrowIcon = Sprite(wheel, "Arrow", "arrow").transform;
		ls.guangquan = Panel("GuangQuan", wheel);
		Add<RotateGuangQuan>(ls.guangquan);
		ls.LuckySprite = Panel("LuckyPrize", lucky);
		Sprite(ls.LuckySprite, "Sprite");
		Label(ls.LuckySprite, "Label");
		ls.Lucky = Arts("lucky_500", "lucky_nine", "lucky_1000", "lucky_nine_h_one", "lucky_h", "lucky_v", "lucky_one", "lucky_ref");
		ls.particleLucky = Particles(lucky, "ParticleLucky");
		ls.spinLabel = Label(lucky, "SpinFree", "Free");
		ls.spinCoin = Obj("SpinCoin", lucky);
		Label(ls.spinCoin, "num");
		SpriteButton(lucky, "ButtonSpin", pl, "LuckySpinBtn");
		SpriteButton(lucky, "ButtonGiftCard", pl, "GiftCard");
		SpriteButton(lucky, "ButtonCloseLucky", pl, "CLoseLayer");
		SpriteButton(down, "ButtonLucky", pl, "luckyPanelShow");

		// Missions ("cookie"): 7 items in a scroll view; each has its reward button (MissionGet) and a lock cover
		// (MissionList) with the early unlock for coins.
		GameObject cookie = Panel("PanelCookie", uiRoot);
		AnimClips(cookie, "CookieMoveIn", "CookieMoveOut");
		PanelCookie pc = Add<PanelCookie>(cookie);
		pc.GameMap = map; pc.ap = ap; pc.downManage = dpm;
		GameObject scroll = Obj("ScrollView", cookie);
		pc.scrollView = Add<UIScrollView>(scroll);
		Add<UIPanel>(scroll);
		MissisonManager mm = Add<MissisonManager>(cookie);
		mm.ShopPanel = shop;
		mm.MissionList = new GameObject[7]; mm.CookieList = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			GameObject c = mm.CookieList[i] = Panel("Cookie" + (i + 1), scroll, true);
			Label(c, "level", "Level " + GameData.MissionLockNeedLevel[i]);
			Label(c, "time", "play on");
			GameObject rb = Obj("ButtonReward", c, false);
			Add<UISprite>(rb).spriteName = "button";
			MissionGet mg = Add<MissionGet>(rb);
			mg.MissionNum = i;
			Button(rb, mg, "GetReward");
			mg.DuiGou = Panel("DuiGou", c);
			GameObject lockCover = mm.MissionList[i] = Panel("Lock", c, true);
			Label(lockCover, "daoju 1", "open now");
			Label(lockCover, "daoju 2", "day " + (i + 1));
			Label(SpriteButton(lockCover, "ButtonBuy", mm, "BuyMission", i.ToString()), "Price", GameData.UnlockMissionCoin[i].ToString());
		}
		SpriteButton(cookie, "ButtonCloseCookie", pc, "CLoseLayer");
		SpriteButton(down, "ButtonCookie", pc, "CookiePanelShow");

		// Snow milestones, then the snow levels (pages of buttons made from a prefab, page markers "di<n>").
		GameObject snowMission = Panel("PanelSnowMission", uiRoot), snow = Panel("PanelSnow", uiRoot);
		PanelSnowMission psm = Add<PanelSnowMission>(snowMission);
		psm.GameMap = map; psm.SnowPanel = snow; psm.ap = ap; psm.downManage = dpm; psm.shieldLayer = shield;
		psm.sprites = Arts("reward_coin", "reward_one", "reward_nine", "reward_h", "reward_v", "reward_ref");
		psm.SnowSprite = Obj("Reward", snowMission);
		Sprite(psm.SnowSprite, "Sprite");
		Label(psm.SnowSprite, "Label");
		psm.textlbl = Label(snowMission, "Text");
		Add<Localize>(psm.textlbl.gameObject);
		psm.num = Label(snowMission, "Num");
		psm.snowBarNumber = Label(snowMission, "SnowBar");
		Add<SnowNumber>(psm.snowBarNumber.gameObject);
		psm.particleSnow = Particles(snowMission, "ParticleSnow");
		psm.particleSnow1 = Particles(snowMission, "ParticleSnow1");
		PanelSnow ps = Add<PanelSnow>(snow);
		ps.GameMap = map; ps.ap = ap; ps.shieldLayer = shield; ps.snowMission = snowMission;
		ps.snowNum = Label(snow, "SnowNum");
		ps.btnPanel = Obj("BtnPanel", snow);
		Add<UI2DSprite>(Obj("di0", snow));
		ps.di = Prefab("di");
		Add<UI2DSprite>(ps.di);
		GameObject lv = ps.snowLevel = Prefab("SnowLevel");
		Add<UISprite>(lv).spriteName = "snow_level";
		Label(lv, "Label");
		Sprite(lv, "snow1", "snow");
		Sprite(lv, "snow2", "snow");
		Add<SnowLevelButtonSprite>(lv).shieldLayer = shield;
		Button(lv, lv.GetComponent<SnowLevelButtonSprite>(), "snowLevelBtnClk");
		psm.CollectBtn = SpriteButton(snowMission, "ButtonCollect", ps, "snowPanelShow");
		psm.RewardBtn = SpriteButton(snowMission, "ButtonSnowReward", psm, "rewardBtnClick");
		SpriteButton(snowMission, "ButtonCloseSnowMission", psm, "CLoseLayer");
		SpriteButton(snow, "ButtonCloseSnow", ps, "CloseLayer");
		SpriteButton(down, "ButtonSnow", psm, "SnowPanelShow");

		// Gift panel: three pages (the code loops over 3), one shown.
		GameObject gift = Panel("PanelGift", uiRoot);
		PanelGift pg = Add<PanelGift>(gift);
		pg.GameMap = map;
		pg.giftPanels = new GameObject[3];
		for (int i = 0; i < 3; i++) SpriteButton(pg.giftPanels[i] = Panel("Gift" + (i + 1), gift), "ButtonBuyGift", pg, "buyBtn");
		SpriteButton(gift, "ButtonCloseGift", pg, "CLoseLayer");
		SpriteButton(down, "ButtonGift", pg, "GiftPanelShow");

		// Pet promo panel (opened by BendRaycast) and the pet panels its buttons lead to.
		GameObject petAds = Panel("PanelPetAds", uiRoot);
		AnimClips(petAds, "playMoveIn");
		PanelPetAds ppa = Add<PanelPetAds>(petAds);
		ppa.ap = ap; ppa.playPanel = play;
		ppa.petBg = Add<UI2DSprite>(Obj("PetBg", petAds));
		ppa.pets = new Sprite[11];
		for (int i = 0; i < 11; i++) ppa.pets[i] = Art("chongwu" + i);
		ppa.name = Label(petAds, "Name");
		ppa.discriable = Label(petAds, "Description");
		SpriteButton(petAds, "ButtonIknow", ppa, "IknowBtnClick");
		SpriteButton(petAds, "ButtonClosePetAds", ppa, "CLoseLayer");
		ppa.PetPanel = Panel("PanelPet", uiRoot);
		ppa.BuyPetsPanel = Panel("PanelBuyPets", uiRoot);
		MenuScene.PetPanels(ppa.PetPanel, ppa.BuyPetsPanel, ap, null, ppa, "buyPet", "closePetPanel", "Back_BuyPetPanel").ShopPanel = shop;

		// Video for coins: the AppLovin listener object "PanelAds" and the offer BendRaycast opens.
		GameObject ads = Obj("PanelAds", uiRoot);
		AdsControl ac = Add<AdsControl>(ads);
		GameObject earn = Panel("PanelEarnmoves", ads);
		SpriteButton(earn, "ButtonWatchVideo", ac, "PlayVideo");
		SpriteButton(earn, "ButtonCloseAds", ac, "ClosePanel");

		// Friends ranking on the play panel's Facebook bar (shown when logged in), and the friends list.
		GameObject frank = ui.Find("PanelPlay/bg/FaceBookBar/FRank").gameObject;
		FriendScoreRank fsr = Add<FriendScoreRank>(frank);
		Obj("Grid", frank, false);
		GameObject card = Prefab("RankCard");
		Label(card, "FriendName");
		Add<UITexture>(Obj("TouXiang", card));
		Label(card, "Score_lv");
		Label(card, "Score_star");
		Label(Sprite(card, "RankNum").gameObject, "Num");
		Sprite(card, "HuangGuan", "crown").gameObject.SetActive(false);
		fsr.FriendScoreRankPrb = card;
		GameObject friends = Panel("PanelFriends", uiRoot);
		GameObject fcard = Prefab("FriendCard");
		Label(fcard, "FriendName");
		Add<UITexture>(Obj("TouXiang", fcard));
		Add<GetFbFriends>(Obj("List", friends)).FriendPerfab = fcard;
		Opener(frank, "ButtonFriends", friends, true);
		Opener(friends, "ButtonCloseFriends", friends, false);
	}
}
