// Level scenes "1".."100": the main object "GameManager" (GameManager from BoardSetup, WinningConditions, GameUIManager,
// GEAControlr, GEAControlrLevel, AudioPlayer) and "UI Root" (goals bar, pause, buy-more, win, lose, reward, ads, guide
// panels, the girl/bear animation panels and the MoveMe intro), blank placeholders standing for art. The level's
// settings default to a moves level with a score goal and two colour goals; `--set Component.field=value` (Runner.Sets)
// then sets any field of a component in the scene before Awake (arrays and lists "1,2,3", Vector2 "x:y").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using I2.Loc;
using UnityEngine;
using static SceneKit;

public static class LevelScene {
	static GameObject Btn(GameObject parent, string name, MonoBehaviour target, string method) {
		GameObject g = Panel(name, parent, true);
		Button(g, target, method);
		return g;
	}
	static void Closer(GameObject panel) {
		Add<UIButton>(Panel("ButtonClose", panel, true)).onClick.Add(new EventDelegate(() => panel.SetActive(false)));
	}
	static UISpriteAnimation SpriteAnim(GameObject parent, string name, bool active) { return Add<UISpriteAnimation>(Panel(name, parent, active)); }
	static GameObject[] Groups(GameObject parent, string prefix, bool result) {
		// Goal groups for 1..5 goals; slot i has count/enough/noenough[ i] (the result panel's: bg and count unnumbered).
		GameObject[] g = new GameObject[5];
		for (int n = 0; n < 5; n++) {
			g[n] = Obj(prefix + (n + 1), parent, false);
			for (int i = 0; i < n + 1; i++) {
				GameObject slot = Obj("Slot" + (i + 1), g[n]);
				string k = i == 0 ? "" : " " + i;
				if (result) Sprite(slot, "bg");
				else Add<UISprite>(slot);
				Label(slot, result ? "count" : "count" + k);
				Panel("enough" + k, slot);
				Panel("noenough" + k, slot);
			}
		}
		return g;
	}
	static AnimationConterol Girl(GameObject parent, string name, bool active) {
		AnimationConterol ac = Add<AnimationConterol>(Obj(name, parent, active));
		ac.idle = SpriteAnim(ac.gameObject, "idle", true);
		ac.win = SpriteAnim(ac.gameObject, "win", false);
		ac.lose = SpriteAnim(ac.gameObject, "lose", false);
		ac.jump = SpriteAnim(ac.gameObject, "jump", false);
		return ac;
	}
	static void Bear(GameUIManager gum, int i, GameObject panel) {
		BearAnimationControl bac = gum.bacs[i] = Add<BearAnimationControl>(Obj("Bear", panel));
		bac.idle = SpriteAnim(bac.gameObject, "idle", true);
		bac.hit = SpriteAnim(bac.gameObject, "hit", false);
		bac.attack = SpriteAnim(bac.gameObject, "attack", false);
		bac.dead = SpriteAnim(bac.gameObject, "dead", false);
		bac.hitBearEffect = Prefab("HitBearEffect");
		gum.bearlifes[i] = Sprite(panel, "BearLife", "bear_life");
		gum.attack_lefts[i] = Sprite(panel, "AttackLeft", "attack_left");
		gum.attack_lefts[i].gameObject.SetActive(false);
		Label(gum.attack_lefts[i].gameObject, "Label", "0");
	}
	static UISprite[] Skins(GameObject parent, string name, int n) {
		UISprite[] s = new UISprite[n];
		for (int i = 0; i < n; i++) s[i] = Sprite(parent, name + " " + i, name + " " + i);
		return s;
	}

	public static void Build(int level) {
		// The saved records mirrored into the static holders, as the menu and map have done before a level.
		GameDataManager gdm = Singleton<GameDataManager>.Instance;
		GameObject mainCam = Obj("Main Camera");
		mainCam.tag = "MainCamera";
		mainCam.transform.position = new Vector3(0, 0, -10);
		Ortho(mainCam).orthographicSize = 25;

		GameObject uiRoot = Obj("UI Root");
		GameObject cam = Obj("Camera", uiRoot);
		Add<UICamera>(cam);
		Add<CameraAdapt>(cam).nguiCamera = Ortho(cam);

		// The main object: the core, the goals, the UI manager and the dialog controllers.
		// The dialog controllers find the one AudioPlayer on their own object.
		GameObject root = Obj("GameManager");
		AudioPlayer ap = AudioSetup.Add(root);
		WinningConditions wc = Add<WinningConditions>(root);
		GameManager gm = BoardSetup.BuildCore(root);
		GameUIManager gum = Add<GameUIManager>(root);
		GEAControlr gea = Add<GEAControlr>(root);
		GEAControlrLevel geal = Add<GEAControlrLevel>(root);
		gum.audioPlayer = ap;

		// Default settings: 20 moves, a score goal, 10 of each of the first two colours; the intro starts the game.
		wc.startGameImmediately = false;
		wc.isMaxMovesGame = true;
		wc.allowedMoves = 20;
		wc.isScoreGame = true;
		wc.scoreToReach = 300; wc.scoreMilestone2 = 600; wc.scoreMilestone3 = 900;
		wc.isGetTypesGame = true;
		wc.typeEndsGame = true;
		wc.numToGet = new int[] { 10, 10, 0, 0, 0, 0, 0, 0, 0 };
		wc.GameOverMessage = Obj("GameOverMessage", root, false);
		wc.placeholderPanel = Obj("TypesPanel", root, false);
		wc.textHolder = Prefab("TypeText");
		Add<TextMesh>(wc.textHolder);
		GameObject hud = Obj("Hud", root, false);
		wc.timeText = Add<TextMesh>(Obj("TimeText", hud));
		wc.movesText = Add<TextMesh>(Obj("MovesText", hud));
		wc.popEffect = Obj("PopEffect", uiRoot, false);
		Obj("tuowei1", wc.popEffect);
		wc.BossSprite = Prefab("Boss");
		foreach (string b in new[] { "BossPanel", "BossPanel2", "BossPanel3" }) Panel(b, wc.BossSprite, b == "BossPanel");
		wc.bloodbar = Prefab("BloodBar");
		BloodBar1 bb = Add<BloodBar1>(wc.bloodbar);
		bb.silder = Add<UISlider>(wc.bloodbar);
		bb.blood_label = Label(wc.bloodbar, "Label");
		wc.totalbloodcount = 10;

		// Level number beside the board.
		gum.LevelLabel = Obj("LevelLabel", root);
		gum.LevelNum = Label(gum.LevelLabel, "LevelNum");

		// Top bar: goals, score and stars, moves or time, coins, pause.
		GameObject top = Obj("TopBar", uiRoot);
		gum.TargetBackGroup = Obj("Goals", top);
		gum.topTargetGroup = Groups(gum.TargetBackGroup, "Goals", false);
		gum.ScoreLable = Label(top, "Score", "0");
		gum.FillBar = Sprite(top, "StarBar", "star_bar");
		gum.star_on = new UISprite[3];
		for (int i = 0; i < 3; i++) gum.star_on[i] = Sprite(top, "Star" + (i + 1), "star_on");
		gum.moveleftLable = Label(top, "MovesLeft", "0");
		Panel("bushu", gum.moveleftLable.gameObject);
		gum.timeleftLable = Label(top, "TimeLeft", "0");
		gum.CoinNumLabel = Label(top, "Coins", "0");
		gum.topShadowTarget = Obj("Shades", top, false);
		gum.topShadowLable = Label(gum.topShadowTarget, "count");
		gum.shadowEnough = Sprite(gum.topShadowTarget, "enough", "enough");
		gum.shadowEnough.gameObject.SetActive(false);
		gum.topTreasureTarget = Obj("Treasures", top, false);
		gum.topTreasureLable = Label(gum.topTreasureTarget, "count");
		gum.TreasureEnough = Sprite(gum.topTreasureTarget, "enough", "enough");
		gum.TreasureEnough.gameObject.SetActive(false);
		gum.PauseButtons = new[] { Btn(top, "ButtonPause", gum, "showPausePanel"), Btn(top, "ButtonPlay", gum, "hidePausePanel") };
		gum.PauseButtons[1].SetActive(false);
		geal.PauseButton = Add<GEAnim>(gum.PauseButtons[0]);
		Btn(top, "ButtonMenu", geal, "ToggleBottomLeft");
		geal.PauseButtons = Add<GEAnim>(Panel("MenuButtons", top));
		Btn(geal.PauseButtons.gameObject, "ButtonCloseMenu", geal, "hideAllGUI");
		gum.combotxt = Label(uiRoot, "Combo");
		gum.zuihouFive = Panel("LastFiveMoves", uiRoot);
		gum.targetCompleted = Panel("TargetCompleted", uiRoot);
		gum.suggest_panel = Prefab("Suggest");
		// The refresh booster's animation: its three parts show while the board is reshuffled.
		ResetBoardAnimation rba = gm.resetBoardAnimation = Add<ResetBoardAnimation>(Obj("ResetBoardAnimation", uiRoot));
		rba.title = Panel("title", rba.gameObject);
		rba.guanzi = Panel("guanzi", rba.gameObject);
		rba.guanzigai = Panel("guanzigai", rba.gameObject);

		// Goal icons (hidden; their sprite names are copied onto the goal slots).
		GameObject skins = Obj("Skins", uiRoot, false);
		gum.normalpiece_skin = Skins(skins, "Normal", 9);
		gum.Treasure_skin = Skins(skins, "Treasure", 3);
		gum.upMonster_skin = Skins(skins, "Monster", 6);
		gum.randomMonster_skin = Sprite(skins, "RandomMonster", "RandomMonster");
		gum.shade_skin = Sprite(skins, "Shaded", "Shaded");
		gum.boss_skin = Sprite(skins, "Boss", "Boss");
		gum.lollipop_skin = Sprite(skins, "Lollipop", "Lollipop");
		gum.Christmastree_skin = Sprite(skins, "Tree", "Tree");
		gum.colorJelly_skin = Sprite(skins, "Jelly", "Jelly");
		gum.specialHV_skin = Sprite(skins, "SpecialHV", "SpecialHV");
		gum.specialBoom_skin = Sprite(skins, "SpecialBomb", "SpecialBomb");
		gum.specialRainbow_skin = Sprite(skins, "SpecialFive", "SpecialFive");

		// Booster counts (the boosters themselves: LevelExtras).
		GameObject bar = Obj("BoosterBar", uiRoot);
		gum.PropertyText_num = new GameObject[5];
		gum.PropertyCoin = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			gum.PropertyText_num[i] = Obj("PropNum" + (i + 1), bar);
			Add<TextMesh>(Obj("Text", gum.PropertyText_num[i])).text = "0";
			gum.PropertyCoin[i] = Panel("PropCoin" + (i + 1), bar);
		}

		// Girl, bear and pet animation panels.
		gum.GirlAnimationPanel = Obj("GirlAnimationPanel", uiRoot, false);
		gum.GirlAndPetsAnimationPanel = Obj("GirlAndPetsAnimationPanel", uiRoot, false);
		gum.acs = new[] { Girl(gum.GirlAnimationPanel, "GirlAnimations", true), Girl(gum.GirlAndPetsAnimationPanel, "GirlAnimations1", false) };
		gum.BearAnimationPanel = Obj("BearAnimationPanel", uiRoot, false);
		gum.BearAndPetAnimationPanel = Obj("BearAndPetAnimationPanel", gum.GirlAndPetsAnimationPanel, false);
		gum.bacs = new BearAnimationControl[2]; gum.bearlifes = new UISprite[2]; gum.attack_lefts = new UISprite[2];
		Bear(gum, 0, gum.BearAnimationPanel);
		Bear(gum, 1, gum.BearAndPetAnimationPanel);
		gum.BearAttackEffect = Prefab("BearAttackEffect");
		gum.BearPos = gum.bacs[0].transform;

		// Pause panel: resume, restart, exit, music and sound switches.
		gum.PanelBG = gea.PanelBG = Panel("PanelBG", uiRoot);
		gum.PausePanel = Panel("PausePanel", uiRoot);
		Btn(gum.PausePanel, "ButtonResume", gum, "hidePausePanel");
		Btn(gum.PausePanel, "ButtonRestart", gum, "RestartGame");
		Btn(gum.PausePanel, "ButtonExit", gum, "ExitGame");
		// Its close resumes as Resume does, and ExitPanelClose puts the top bar's pause buttons back.
		Button(Btn(gum.PausePanel, "ButtonClose", gum, "hidePausePanel"), gum, "ExitPanelClose");
		gum.BGMButtons = new[] { Btn(gum.PausePanel, "MusicOn", gum, "ToggleBGMOnClick"), Btn(gum.PausePanel, "MusicOff", gum, "ToggleBGMOnClick") };
		gum.SoundButtons = new[] { Btn(gum.PausePanel, "SoundOn", gum, "ToggleSoundOnClick"), Btn(gum.PausePanel, "SoundOff", gum, "ToggleSoundOnClick") };

		// Out of moves or time: buy more (or go on, for the escaped monster and the bomb), no coins.
		GameObject[] more = new GameObject[3];
		string[] moreNames = { "PanelBuyMore", "PanelMonsterWon", "PanelBoomTrigger" };
		for (int i = 0; i < 3; i++) {
			more[i] = Panel(moreNames[i], uiRoot);
			Btn(more[i], "ButtonBuy", gum, "buyMoreConfirm");
			Btn(more[i], "ButtonCancel", gum, "buyMoreCanel");
		}
		gum.buyMorePanel = more[0]; gum.monsterwon = more[1]; gum.timeboontrigger = more[2];
		gum.NoMoreCoin = Panel("PanelNoMoreCoin", uiRoot);
		Closer(gum.NoMoreCoin);

		// The video offer; AppLovin's callbacks reach the object named "PanelAds".
		gum.PanelAds = Obj("PanelAds", uiRoot);
		AdsControl ads = Add<AdsControl>(gum.PanelAds);
		ads.gum = gum;
		GameObject earn = Panel("PanelEarnmoves", gum.PanelAds);
		Btn(earn, "ButtonPlayVideo", ads, "PlayVideo");
		Btn(earn, "ButtonCloseVideo", ads, "ClosePanel");

		// Win panel: dialog with stars, score, coins (GameWinAddCoinSkill), goals (TargetGetFromGame), buttons.
		gum.GameWinPanel = Panel("GameWinPanel", uiRoot);
		GameObject dw = Panel("DialogWin", gum.GameWinPanel);
		gea.DialogWin = Add<GEAnim>(dw);
		gea.Star_on = new GEAnim[3]; gea.star_par = new ParticleSystem[3]; gum.whiteBG = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			gea.Star_on[i] = Add<GEAnim>(Panel("Star" + (i + 1), dw));
			gea.star_par[i] = Add<ParticleSystem>(Obj("StarFx" + (i + 1), dw));
			gum.whiteBG[i] = Panel("WhiteBG" + (i + 1), dw);
		}
		gum.currentScore = Label(dw, "Score");
		gum.WinPanel_LevelNum = Label(dw, "LevelNum");
		GameWinAddCoinSkill coins = Add<GameWinAddCoinSkill>(gum.GameWinPanel);
		coins.GameWinCoin = Label(dw, "Coin");
		coins.tuowei = Obj("tuowei", dw, false);
		coins.Pets = new GameObject[11];
		for (int i = 0; i < 11; i++) coins.Pets[i] = Panel("Pet" + i, dw);
		TargetGetFromGame tg = Add<TargetGetFromGame>(Obj("Targets", dw));
		tg.wc = wc; tg.gm = gm; tg.TargetGroup = Groups(tg.gameObject, "Targets", true);
		Btn(dw, "ButtonNext", gum, "GotoNextLevel");
		Btn(dw, "ButtonCloseWin", gum, "CloseWinPanel");
		GameObject share = Panel("ButtonShare", dw, true);
		ShareByFaceBook sf = Add<ShareByFaceBook>(share);
		sf.gm = gum;
		Button(share, sf, "ShareButton");
		GameObject fbLogin = Panel("ButtonFacebook", dw, true);	// logs in; the first login pays a bonus
		Button(fbLogin, Add<LoginInFBGameScene>(fbLogin), "ClickFb");

		// Lose panel.
		gum.GameLosePanel = Panel("GameLosePanel", uiRoot);
		GameObject dl = Panel("DialogLose", gum.GameLosePanel);
		gea.DialogLose = Add<GEAnim>(dl);
		gum.LosePanel_LevelNum = Label(dl, "LevelNum");
		TargetGetFromGame tl = Add<TargetGetFromGame>(Obj("Targets", dl));
		tl.wc = wc; tl.gm = gm; tl.TargetGroup = Groups(tl.gameObject, "Targets", true);
		Btn(dl, "ButtonRetry", gum, "RestartGame");
		Btn(dl, "ButtonCloseLose", gum, "CloseLosePanel");

		// Gifts: boosters (RewardProperty; the fly-in's end calls MoveEnd) and pets.
		gum.Panelrew = Obj("PanelReward", uiRoot);
		RewardProperty rp = Add<RewardProperty>(gum.Panelrew);
		rp.bg = Panel("bg", gum.Panelrew);
		rp.target_sprite = Obj("Target", rp.bg);
		Add<UI2DSprite>(rp.target_sprite);
		rp.move_sprite = Obj("Move", gum.Panelrew, false);
		Add<UI2DSprite>(rp.move_sprite);
		Add<TweenPosition>(rp.move_sprite).enabled = false;
		TweenEnd te = Add<TweenEnd>(rp.move_sprite);
		te.target = rp; te.method = "MoveEnd";
		rp.sprite_name = new[] { Art("reward_one"), Art("reward_nine"), Art("reward_h"), Art("reward_v") };
		rp.to_position = new GameObject[4];
		for (int i = 0; i < 4; i++) rp.to_position[i] = Obj("To" + (i + 1), gum.Panelrew);
		rp.effect_kuo = Obj("EffectKuo", gum.Panelrew, false);
		Add<ParticleSystem>(rp.effect_kuo);
		gum.RewardPetPanel = Panel("RewardPetPanel", uiRoot);

		// Tutorial overlay (GuideManager; steps from GuideTypeData).
		GameObject guide = Obj("Guide", uiRoot);
		GuideManager gmg = Add<GuideManager>(guide);
		gmg.obj_bg = Obj("GuideBg", guide, false);
		foreach (string b in new[] { "bg_mormal", "bg_one", "bg_nine", "bg_h", "bg_v" }) Panel(b, gmg.obj_bg);
		gmg.obj_topbg = Obj("GuideTopBg", guide, false);
		foreach (string b in new[] { "bg_mormal", "bg_8_0", "bg_8_1" }) Panel(b, gmg.obj_topbg);
		gmg.obj_thumb = Panel("Thumb", guide);
		Add<TweenPosition>(gmg.obj_thumb).enabled = false;
		Add<SpriteRenderer>(Obj("propertySprite", gmg.obj_thumb, false));
		gmg.obj_showlabelSprite = Panel("GuideLabelBg", guide);
		gmg.obj_label = Label(gmg.obj_showlabelSprite, "GuideLabel").gameObject;
		Add<Localize>(gmg.obj_label);
		gmg.obj_showlabelSprite_10_3 = Panel("GuideLabelBg_10_3", guide);
		gmg.obj_label_10_3 = Label(gmg.obj_showlabelSprite_10_3, "GuideLabel_10_3").gameObject;
		gmg.obj_label_10_3.SetActive(false);
		Add<Localize>(gmg.obj_label_10_3);
		gmg.obj_showlabelSprite_15_1 = Panel("GuideLabelBg_15_1", guide);
		gmg.obj_label_15_1 = Label(gmg.obj_showlabelSprite_15_1, "GuideLabel_15_1").gameObject;
		gmg.obj_label_15_1.SetActive(false);
		Add<Localize>(gmg.obj_label_15_1);
		gmg.obj_nextbutton = Panel("GuideNext", guide);
		Button(gmg.obj_nextbutton, gmg, "ShowNextGuide");
		gmg.property = new[] { Art("property_one"), Art("property_nine"), Art("property_h"), Art("property_v") };

		// The intro: slides in, then starts the level.
		GameObject intro = Panel("Intro", uiRoot, true);
		Label(intro, "Label", "Level " + level);
		MoveMe mm = Add<MoveMe>(intro);
		mm.gum = gum; mm.wc = wc;

		LevelExtras.Build(root, uiRoot, level);
		ApplySets(root, uiRoot);
		BoardSetup.SpawnWeights(gm);
		// The scene of a timer level shows the time left, that of a moves level the moves left.
		gum.timeleftLable.gameObject.SetActive(wc.isTimerGame);
		gum.moveleftLable.gameObject.SetActive(wc.isMaxMovesGame || !wc.isTimerGame);
	}

	// Runner.Sets "Component.field=value": the first component of that type name in the level's trees.
	static void ApplySets(params GameObject[] trees) {
		foreach (string s in Runner.Sets) {
			int eq = s.IndexOf('='), dot = eq < 0 ? -1 : s.LastIndexOf('.', eq);
			Component c = null;
			FieldInfo f = null;
			if (dot > 0) {
				string type = s.Substring(0, dot);
				foreach (GameObject t in trees)
					foreach (Component k in t.GetComponentsInChildren<Component>(true))
						if (c == null && k.GetType().Name == type) c = k;
				if (c != null) f = c.GetType().GetField(s.Substring(dot + 1, eq - dot - 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (f == null) { Debug.LogError("--set: no such component field: " + s); continue; }
			try {
				object v = Parse(f.FieldType, s.Substring(eq + 1).Trim());
				// A shorter array keeps the scene's length (the rest 0), as the inspector's array size stays.
				Array old = f.GetValue(c) as Array, nv = v as Array;
				if (old != null && nv.Length < old.Length) { Array a = Array.CreateInstance(nv.GetType().GetElementType(), old.Length); nv.CopyTo(a, 0); v = a; }
				f.SetValue(c, v);
			} catch (Exception e) { Debug.LogError("--set: bad value: " + s + " (" + e.Message + ")"); }
		}
	}
	static object Parse(Type t, string v) {
		bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		if (t.IsArray || list) {
			Type e = list ? t.GetGenericArguments()[0] : t.GetElementType();
			string[] parts = v.Length == 0 ? new string[0] : v.Split(',');
			IList r = list ? (IList)Activator.CreateInstance(t) : Array.CreateInstance(e, parts.Length);
			for (int i = 0; i < parts.Length; i++) {
				if (list) r.Add(Parse(e, parts[i].Trim()));
				else r[i] = Parse(e, parts[i].Trim());
			}
			return r;
		}
		if (t == typeof(Vector2)) {
			string[] p = v.Split(':');
			return new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
		}
		if (t.IsEnum) return Enum.Parse(t, v, true);
		return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
	}
}

// The scene's tween end event (NGUI's On Finished): calls target.method once the tween on this object has played.
public class TweenEnd : MonoBehaviour {
	public MonoBehaviour target;
	public string method;
	bool playing;
	void Update() {
		UITweener t = GetComponent<UITweener>();
		if (t.enabled) playing = true;
		else if (playing) { playing = false; target.SendMessage(method); }
	}
}
