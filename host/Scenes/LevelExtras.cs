// Level scene extras, built at the end of LevelScene.Build (which makes the tutorial's GuideManager and the booster
// counts): the booster bar (PropertyControl, PropertyBoom and the property_* buttons with BootmPropertyNUm), the pet
// (PlayBgChoice, PetChoice with Pet1..Pet11 and their skills, PetSkillProduceInGame) and the designed start boards
// of the lesson levels.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static class LevelExtras {
	static readonly string[] names = { "property_ref", "property_one", "property_nine", "property_h", "property_v" };
	static readonly int[] prices = { 1000, 750, 1000, 1500, 2500 };
	// World x of the bar's buttons at y -20.2 below the board (GuideManager's thumb starts at these points).
	static readonly float[] barX = { -10.5f, -4.94f, 0.65f, 6.52f, 12.13f };

	// Lesson levels' start boards, top row first from y = rows - 1 down to 0, one colour digit a cell from x = 0:
	// each GuideTypeData swap makes its match on them (the rest of the board is random).
	static readonly Dictionary<int, string[]> boards = new Dictionary<int, string[]> {
		{ 1, new[] { "123401", "341230", "401042", "130324", "014213", "243102" } },
		{ 7, new[] { "2314021", "4100103", "1241342", "3423014", "0312031", "2134203", "4021320" } },
		{ 8, new[] { "342134", "120413", "431021", "210342", "340300", "102413", "023142" } },
		{ 10, new[] { "2341243", "4120312", "3210424", "1004200", "2430132" } }
	};

	public static void Build(GameObject root, GameObject uiRoot, int level) {
		GameManager gm = root.GetComponent<GameManager>();
		WinningConditions wc = root.GetComponent<WinningConditions>();
		GameUIManager gum = root.GetComponent<GameUIManager>();
		AudioPlayer ap = root.GetComponent<AudioPlayer>();
		string[] rows;
		if (boards.TryGetValue(level, out rows) && string.IsNullOrEmpty(gm.pieceLayout)) {
			var sb = new System.Text.StringBuilder();
			for (int r = 0; r < rows.Length; r++)
				for (int x = 0; x < rows[r].Length; x++)
					sb.Append(x + "," + (rows.Length - 1 - r) + ",0," + rows[r][x] + ";");
			gm.pieceLayout = sb.ToString();
		}
		Transform[] bar = Boosters(root, gm, gum, ap);
		Pets(root, uiRoot, gm, wc, gum, ap, bar);
	}

	static GameObject At(string name, GameObject parent, float x, float y, bool active = true) {
		GameObject g = Obj(name, parent, active);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}
	static GameObject Fx(string name, System.Type tween) {
		GameObject g = Prefab(name);
		if (tween != null) g.AddComponent(tween);
		return g;
	}
	static void End(GameObject g, MonoBehaviour target, string method) {
		TweenEnd e = Add<TweenEnd>(g);
		e.target = target;
		e.method = method;
	}

	// The boosters: PropertyControl and PropertyBoom, their effects and preview markers, and the bar of five buttons.
	static Transform[] Boosters(GameObject root, GameManager gm, GameUIManager gum, AudioPlayer ap) {
		GameObject p = Obj("Property", root);
		PropertyControl pc = Add<PropertyControl>(p);
		PropertyBoom pb = Add<PropertyBoom>(p);
		pc.gum = gum;
		pc.audioPlayer = ap;
		pc.animation_lucar = Obj("lucar", p, false);
		Add<TweenPosition>(pc.animation_lucar).enabled = false;
		End(pc.animation_lucar, pc, "desteoryLucar");
		pc.animation_snowman = Obj("snowman", p, false);
		Add<TweenPosition>(pc.animation_snowman).enabled = false;
		End(pc.animation_snowman, pc, "desteorySnowman");
		pc.one_moban = Obj("moban", p, false);
		Add<TweenRotation>(pc.one_moban).enabled = false;
		pc.property_di = Fx("property_di", typeof(TweenAlpha));
		pc.property_di1 = Fx("property_di1", typeof(TweenAlpha));
		pc.snow_road = Fx("snow_road", typeof(TweenAlpha));
		GameObject[] fx = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			fx[i] = Fx(i == 0 ? "effect_mobang" : i == 7 ? "effect_nine" : "effect_snow" + i, null);
			fx[i].AddComponent<ParticleSystem>();
		}
		pc.effect_mobang = fx[0]; pc.effect_snow1 = fx[1]; pc.effect_snow2 = fx[2]; pc.effect_snow3 = fx[3];
		pc.effect_snow4 = fx[4]; pc.effect_snow5 = fx[5]; pc.effect_snow6 = fx[6]; pc.effect_nine = fx[7];
		pb.middle_sprites = At("middle_sprite", p, 0, -20.2f, false);
		pb.middle_sprites.AddComponent<SpriteRenderer>();
		pb.property = new Sprite[] { Art("property_one"), Art("property_nine"), Art("property_h"), Art("property_v") };
		// The buttons, below the board in world space; each takes its count (num/Text) and price objects from the
		// level's booster bar, the same ones GameUIManager.changePropertystatus shows.
		GameObject barRoot = Obj("PropertyBar", root);
		Transform[] bar = new Transform[5];
		for (int i = 0; i < 5; i++) {
			GameObject b = At(names[i], barRoot, barX[i], -20.2f);
			b.AddComponent<BoxCollider>().size = new Vector3(5, 5, 1);
			BootmPropertyNUm n = Add<BootmPropertyNUm>(b);
			n.text_num = gum.PropertyText_num[i];
			n.coin = gum.PropertyCoin[i];
			n.text_num.transform.SetParent(b.transform, false);
			n.coin.transform.SetParent(b.transform, false);
			Label(n.coin, "Price", prices[i].ToString());
			bar[i] = b.transform;
		}
		return bar;
	}

	// The pet: the play background with or without pets, the chosen pet (PetChoice turns on Pets[id]) with its skill,
	// animations and sounds, and the skill effect (PetSkillProduceInGame) flying to the boosters or the moves label.
	static void Pets(GameObject root, GameObject uiRoot, GameManager gm, WinningConditions wc, GameUIManager gum, AudioPlayer ap, Transform[] bar) {
		GameObject bg = Obj("PlayBg", uiRoot);
		PlayBgChoice pbc = Add<PlayBgChoice>(bg);
		pbc.Child = Sprite(bg, "Child", "bg_child").gameObject;
		pbc.Child.SetActive(false);
		pbc.ChildAndPets = Sprite(bg, "ChildAndPets", "bg_child_pets").gameObject;
		pbc.ChildAndPets.SetActive(false);

		GameObject sp = Obj("PetSkill", uiRoot);
		PetSkillProduceInGame psp = Add<PetSkillProduceInGame>(sp);
		psp.gm = gm;
		psp.WC = wc;
		psp.SkillsImg = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			psp.SkillsImg[i] = Sprite(sp, "SkillImg" + i, "skill_" + i).gameObject;
			psp.SkillsImg[i].SetActive(false);
		}
		psp.SkillEffect = Obj("SkillEffect", sp, false);
		psp.SkillEffect.AddComponent<ParticleSystem>();
		// The trails start at the UI's origin, where the main camera's world and the UI camera's meet.
		psp.TuoWeiEffect = At("tuowei", sp, 0, 0, false);
		psp.TuoWeiEffect1 = At("tuowei1", sp, 0, 0, false);
		// Where the second trail lands: 1, 3, 6, 8 the one, nine, h and ref boosters; 4, 5 the moves label.
		Transform moves = gum.moveleftLable.transform;
		psp.Skill_to_transform = new Transform[] { sp.transform, bar[1], sp.transform, bar[2], moves, moves, bar[3], sp.transform, bar[0], sp.transform };

		// PetChoice needs a chosen pet, so it sits in the background PlayBgChoice shows only then.
		GameObject pc = Obj("PetChoice", pbc.ChildAndPets);
		PetChoice choice = Add<PetChoice>(pc);
		choice.Pets = new GameObject[11];
		for (int i = 0; i < 11; i++) {
			GameObject pet = Obj("Pet" + (i + 1), pc, false);
			choice.Pets[i] = pet;
			Add<UISprite>(pet).spriteName = "chongwu" + (i + 1);
			Add<UISpriteAnimation>(pet);
			PetAnimationControl anim = Add<PetAnimationControl>(pet);
			anim.wc = wc;
			anim.ap = ap;
			anim.Pet_id = (i + 1).ToString();
			Add<Animator>(pet);
			AnimationMachineController amc = Add<AnimationMachineController>(pet);
			amc.ap = ap;
			amc.PetSoundId = i;
			Add<PlayPetSoundInGame>(pet).AMC = amc;
			GameObject border = Obj("SkillInfoBorder", pet, i != 7 && i != 8);
			UILabel label = Label(border, "SkillNum");
			Skill(pet, i, gm, wc, psp, label, border);
		}
	}

	// PetSkill_<id+1> with the references its code uses.
	static void Skill(GameObject pet, int i, GameManager gm, WinningConditions wc, PetSkillProduceInGame psp, UILabel label, GameObject border) {
		switch (i) {
		case 0: { var s = Add<PetSkill_1>(pet); s.WC = wc; s.PSP = psp; break; }
		case 1: { var s = Add<PetSkill_2>(pet); s.gm = gm; s.SkillLabel = label; s.PSP = psp; break; }
		case 2: { var s = Add<PetSkill_3>(pet); s.WC = wc; s.PSP = psp; break; }
		case 3: Add<PetSkill_4>(pet); break;
		case 4: { var s = Add<PetSkill_5>(pet); s.gm = gm; s.SkillLabel = label; s.PSP = psp; break; }
		case 5: { var s = Add<PetSkill_6>(pet); s.gm = gm; s.WC = wc; s.SkillLabel = label; s.PSP = psp; break; }
		case 6: { var s = Add<PetSkill_7>(pet); s.gm = gm; s.SkillLabel = label; s.PSP = psp; break; }
		case 7: { var s = Add<PetSkill_8>(pet); s.gm = gm; s.SkillInfoBorder = border; s.SkillLabel = label; s.PSP = psp; break; }
		case 8: { var s = Add<PetSkill_9>(pet); s.gm = gm; s.WC = wc; s.SkillInfoBorder = border; s.SkillLabel = label; s.PSP = psp; break; }
		case 9: { var s = Add<PetSkill_10>(pet); s.gm = gm; s.WC = wc; s.SkillLabel = label; s.PSP = psp; break; }
		case 10: { var s = Add<PetSkill_11>(pet); s.gm = gm; s.SkillLabel = label; s.PSP = psp; break; }
		}
	}
}
