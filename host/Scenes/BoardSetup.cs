using UnityEngine;
using System.Collections.Generic;
using System.Text;

// Board setup of a level: the match-3 core (GameManager) on the level's main object, its piece kinds on a
// "PieceManager" child and panel kinds beside GameManager, listed in the index order the scripts use, with
// blank placeholder skins; and the board printed as a grid for `show`.
public static class BoardSetup {
	// one letter per kind for BoardText
	static readonly Dictionary<string, string> codes = new Dictionary<string, string> {
		{"NormalPiece", "N"}, {"HorizontalPiece", "H"}, {"VerticalPiece", "V"}, {"BombPiece", "B"}, {"SpecialFive", "F"},
		{"LollipopPiece", "L"}, {"LollipopPiece_2", "l"}, {"ConiPiece", "C"}, {"CountDownBoom", "D"}, {"MoveUpMonster", "M"},
		{"PopPieceOff", "P"}, {"PopPieceOn", "Q"}, {"TreasurePiece", "T"},
		{"EmptyPanel", "E"}, {"BlockPanel", "X"}, {"ShadedPanel", "S"}, {"BossPanel", "O"}, {"ChristmasTreePanel", "T"},
		{"ColorJellyPanel", "J"}, {"ChocolatePanel", "C"}, {"FlowerPanel", "F"}, {"FlowerPotPanel", "U"}, {"RandomMonsterPanel", "R"},
		{"BearAttackPanel", "A"}
	};

	/// <summary>Adds GameManager to levelRoot with default settings (9 x 9, 5 colours). Indexes:
	/// pieceTypes [0] Normal, [1] Horizontal, [2] Vertical (the snowman booster's two), [3] Bomb, [4] SpecialFive,
	/// [5] Lollipop, [6] Lollipop_2, [7] coin, [8] countdown bomb, [9] climbing monster, [10] treasure,
	/// [11] PopPieceOff, [12] PopPieceOn;
	/// panelTypes [0] Basic, [1] Empty (the row booster passes over it), [2] Block, [3] Shaded, [4] the bear's
	/// panel (BearAttackPanel), [5] Boss, [6] ChristmasTree, [7] ColorJelly, [8]-[11] spare (Basic),
	/// [12] Chocolate, [13] flower pot, [14] Flower, [15] random monster. Treasure and climbing-monster goal arrays get
	/// one entry per kind's skin unless set.</summary>
	public static GameManager BuildCore(GameObject levelRoot) {
		WinningConditions wc = levelRoot.GetComponent<WinningConditions>();
		if (wc == null)
			wc = levelRoot.AddComponent<WinningConditions>();
		GameManager gm = levelRoot.AddComponent<GameManager>();
		GameObject pm = new GameObject("PieceManager");
		pm.transform.parent = levelRoot.transform;
		gm.pieceManager = pm;
		gm.pieceTypes = new PieceDefinition[] {
			Piece<NormalPiece>(pm, "Normal", 6, false, true),
			Piece<HorizontalPiece>(pm, "Horizontal", 6, true, true),
			Piece<VerticalPiece>(pm, "Vertical", 6, true, true),
			Piece<BombPiece>(pm, "Bomb", 6, true, true),
			Piece<SpecialFive>(pm, "SpecialFive", 1, true, false),
			Piece<LollipopPiece>(pm, "Lollipop", 1, false, false),
			Piece<LollipopPiece_2>(pm, "Lollipop2", 1, false, false),
			Piece<ConiPiece>(pm, "Coin", 1, false, false),
			Piece<CountDownBoom>(pm, "CountDown", 6, false, true),
			Piece<MoveUpMonster>(pm, "Monster", 6, false, true),
			Piece<TreasurePiece>(pm, "Treasure", 3, false, false),
			Piece<PopPieceOff>(pm, "PopOff", 6, false, false),
			Piece<PopPieceOn>(pm, "PopOn", 6, false, true)
		};
		foreach (int i in new int[] { 5, 6, 8, 9, 10, 11, 12 })
			gm.pieceTypes[i].ignorePopSpecial = true;
		gm.pieceTypes[5].isDestructible = gm.pieceTypes[6].isDestructible = gm.pieceTypes[10].isDestructible = false;
		gm.pieceTypes[11].GetComponent<PopPieceOff>().wc = wc;
		gm.pieceTypes[12].GetComponent<PopPieceOn>().wc = wc;
		gm.panelTypes = new PanelDefinition[] {
			Panel<BasicPanel>(levelRoot, "Basic", 0), Panel<EmptyPanel>(levelRoot, "Empty", 0), Panel<BlockPanel>(levelRoot, "Block", 1),
			Panel<ShadedPanel>(levelRoot, "Shaded", 2), Panel<BearAttackPanel>(levelRoot, "Bear", 3), Panel<BossPanel>(levelRoot, "Boss", 0),
			Panel<ChristmasTreePanel>(levelRoot, "Tree", 3), Panel<ColorJellyPanel>(levelRoot, "Jelly", 1), Panel<BasicPanel>(levelRoot, "Spare8", 0),
			Panel<BasicPanel>(levelRoot, "Spare9", 0), Panel<BasicPanel>(levelRoot, "Spare10", 0), Panel<BasicPanel>(levelRoot, "Spare11", 0),
			Panel<ChocolatePanel>(levelRoot, "Chocolate", 1), Panel<FlowerPotPanel>(levelRoot, "FlowerPot", 1), Panel<FlowerPanel>(levelRoot, "Flower", 2),
			Panel<RandomMonsterPanel>(levelRoot, "RandomMonster", 3)
		};
		gm.panelTypes[1].hasNoSkin = true;
		BossPanel boss = levelRoot.GetComponent<BossPanel>();
		boss.wc = wc;
		boss.BossEffect = SceneKit.Prefab("BossEffect");
		boss.BossDeadEffect = SceneKit.Prefab("BossDeadEffect");
		if (wc.spawnTreasuerType == null)
			wc.spawnTreasuerType = new int[3];
		if (wc.upMonsterCollected == null)
			wc.upMonsterCollected = new int[6];
		levelRoot.GetComponent<ChocolatePanel>().wc = wc;
		levelRoot.GetComponent<ColorJellyPanel>().wc = wc;
		levelRoot.GetComponent<FlowerPanel>().wc = wc;
		GameObject spm = new GameObject("SubPanelManager");
		spm.transform.parent = levelRoot.transform;
		spm.AddComponent<WallSubPanel>().skin = new GameObject[] { SceneKit.Prefab("Wall") };
		gm.subPanelManager = spm;
		gm.animScript = levelRoot.AddComponent<CustomAnimations>();
		gm.DianjiTishikuang = new GameObject("DianjiTishikuang");
		gm.DianjiTishikuang.transform.parent = levelRoot.transform;
		gm.DianjiTishikuang.SetActive(false);
		gm.audioScript = levelRoot.GetComponent<AudioPlayer>();
		return gm;
	}

	/// <summary>After the level's settings: the spawned kinds that pick their colour by weights, where none are set,
	/// weigh each active colour alike, as the normal pieces take them.</summary>
	public static void SpawnWeights(GameManager gm) {
		GameObject pm = gm.pieceManager;
		foreach (List<int> w in new[] { pm.GetComponent<ConiPiece>().weights, pm.GetComponent<CountDownBoom>().weights,
			pm.GetComponent<PopPieceOff>().weights, pm.GetComponent<PopPieceOn>().weights })
			if (w.Count == 0)
				for (int i = 0; i < gm.NumOfActiveType; i++)
					w.Add(1);
	}

	static T Piece<T>(GameObject pm, string name, int skins, bool special, bool matchable) where T : PieceDefinition {
		T pd = pm.AddComponent<T>();
		pd.skin = new GameObject[skins];
		for (int i = 0; i < skins; i++) {
			pd.skin[i] = SceneKit.Prefab(name + " " + i);
			if (typeof(T) == typeof(CountDownBoom)) {
				GameObject text = new GameObject("CountDownText");
				text.transform.parent = pd.skin[i].transform;
				text.AddComponent<TextMesh>();
			}
		}
		pd.isSpecial = special;
		pd.isMatchable = matchable;
		return pd;
	}

	static T Panel<T>(GameObject root, string name, int skins) where T : PanelDefinition {
		T pnd = root.AddComponent<T>();
		pnd.skin = new GameObject[skins];
		for (int i = 0; i < skins; i++)
			pnd.skin[i] = SceneKit.Prefab("Panel " + name + " " + (i + 1));
		return pnd;
	}

	/// <summary>The board, top row first: each cell its piece (kind letter and colour, "." when empty, "*" after
	/// the selected one) and, when not basic, its panel (letter and strength), e.g. "N3", "H0*", "N1/S1", "  /C1".</summary>
	public static string BoardText() {
		GameManager gm = JMFUtils.gm;
		if (gm == null)
			return "";
		Board[,] board = gm.board;
		StringBuilder sb = new StringBuilder();
		sb.Append("board " + gm.boardWidth + "x" + gm.boardHeight + " score " + gm.score + " moves " + gm.moves + " " + gm.gameState + "\n");
		for (int y = gm.boardHeight - 1; y >= 0; y--) {
			StringBuilder row = new StringBuilder(y.ToString().PadLeft(2) + " |");
			for (int x = 0; x < gm.boardWidth; x++) {
				Board b = board[x, y];
				string cell = b.isFilled ? Code(b.pd) + b.piece.slotNum : b.panel.pnd.isFillable(b.panel) ? "." : "";
				if (gm.selected == b)
					cell += "*";
				if (!(b.panel.pnd is BasicPanel))
					cell += "/" + Code(b.panel.pnd) + b.panel.durability;
				row.Append(" " + cell.PadRight(6));
			}
			sb.Append(row.ToString().TrimEnd() + "\n");
		}
		sb.Append("    ");
		for (int x = 0; x < gm.boardWidth; x++)
			sb.Append(" " + x.ToString().PadRight(6));
		return sb.ToString().TrimEnd();
	}

	static string Code(Component kind) {
		string name = kind.GetType().Name, code;
		return codes.TryGetValue(name, out code) ? code : name.Substring(0, 1);
	}
}
