/// <summary>
/// Tutorial tables for levels 1 to 50 (index = level - 1). A lesson is a list of steps; each step has
/// an I2 term for its text, the swap it shows (two cells, or -1 for a step that moves on with Next;
/// for a booster lesson the first cell is where the booster goes) and up to 10 cells brought to the
/// front, the list ending with -1. Cells are {x, y} on the board, y growing upward.
/// Lessons: level 1 three in a row and column; 7 the horizontal striped piece; 8 the vertical one;
/// 10 the L-shaped bomb and the pet reward; 15 the targets; 27 the top rows; after each booster gift
/// (levels 5, 12, 18, 25) the next level shows that booster. The swaps of levels 1, 7, 8 and 10 make their
/// lines on those levels' designed start boards (the scene's piece layout, host LevelExtras).
/// </summary>
public class GuideTypeData {
	const int Levels = 50, Steps = 3;
	public static GuideType[] level_have_guide = new GuideType[Levels];
	public static int[] guidegamelnewplay_num = new int[Levels];
	public static string[,,] guidegamelnewplay_label = new string[Levels, Steps, 1];
	public static int[,,,] guidegamelnewplay_exchangepoint = new int[Levels, Steps, 2, 2];
	public static int[,,,] guidegamelnewplay_point = new int[Levels, Steps, 10, 2];
	// Map hints by LevelScenGuideManager's tag: 0 spin, 1 snow, 2 cookie.
	public static string[] guideselectl_label = { "Guide_select_spin", "Guide_select_snow", "Guide_select_cookie" };

	static GuideTypeData() {
		for (int l = 0; l < Levels; l++)
			for (int s = 0; s < Steps; s++) {
				for (int k = 0; k < 4; k++) guidegamelnewplay_exchangepoint[l, s, k / 2, k % 2] = -1;
				for (int k = 0; k < 20; k++) guidegamelnewplay_point[l, s, k / 2, k % 2] = -1;
			}
		int[] none = { -1, -1, -1, -1 };
		// Level 1: three in a row, then three in a column.
		Step(0, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_three_H.ToString(), new int[] { 2, 2, 2, 3 }, 1, 3, 2, 3, 3, 3, 2, 2);
		Step(0, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_three_V.ToString(), new int[] { 4, 2, 3, 2 }, 3, 1, 3, 2, 3, 3, 4, 2);
		// Level 6: the single-cell booster (gift of level 5).
		Step(5, GuideType.Guide_gameLayerProperty, GuideGameLPropertyType.Guide_property_one.ToString(), new int[] { 3, 3, 3, 3 }, 3, 3);
		// Level 7: A from (4,6) drops into a row A A _ A: four make a striped piece at (4,5); moved down onto
		// the column A A below it, it clears its row.
		Step(6, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_four_H_Create.ToString(), new int[] { 4, 6, 4, 5 }, 2, 5, 3, 5, 4, 5, 5, 5, 4, 6);
		Step(6, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_four_H_Bomb.ToString(), new int[] { 4, 5, 4, 4 }, 4, 5, 4, 4, 4, 3, 4, 2);
		// Level 8: four in a column (the striped piece falls to (2,2)), then the striped piece moved right onto A A.
		Step(7, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_four_V_Create.ToString(), new int[] { 3, 4, 2, 4 }, 2, 2, 2, 3, 2, 4, 2, 5, 3, 4);
		Step(7, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_four_V_Bomb.ToString(), new int[] { 2, 2, 3, 2 }, 2, 2, 3, 2, 4, 2, 5, 2);
		// Level 10: an L of five makes a bomb at (3,1), then the bomb moved right onto A A; the last step tells of the pet reward.
		Step(9, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_L_Create.ToString(), new int[] { 3, 0, 3, 1 }, 1, 1, 2, 1, 3, 1, 3, 2, 3, 3, 3, 0);
		Step(9, GuideType.Guide_gameLayer, GuideGameLNewPlayType.Guide_L_Bomb.ToString(), new int[] { 3, 1, 4, 1 }, 3, 1, 4, 1, 5, 1, 6, 1);
		Step(9, GuideType.Guide_gameLayer, "Guide_10_3", none);
		// Level 13: the 3 x 3 booster (gift of level 12).
		Step(12, GuideType.Guide_gameLayerProperty, GuideGameLPropertyType.Guide_property_nine.ToString(), new int[] { 3, 3, 3, 3 }, 2, 2, 3, 2, 4, 2, 2, 3, 3, 3, 4, 3, 2, 4, 3, 4, 4, 4);
		// Level 15: the targets.
		Step(14, GuideType.Guide_gameLayer, "Guide_15_1", none);
		// Level 19: the row booster (gift of level 18).
		Step(18, GuideType.Guide_gameLayerProperty, GuideGameLPropertyType.Guide_property_h.ToString(), new int[] { 3, 3, 3, 3 }, 0, 3, 1, 3, 2, 3, 3, 3, 4, 3, 5, 3);
		// Level 26: the column booster (gift of level 25).
		Step(25, GuideType.Guide_gameLayerProperty, GuideGameLPropertyType.Guide_property_v.ToString(), new int[] { 3, 3, 3, 3 }, 3, 0, 3, 1, 3, 2, 3, 3, 3, 4, 3, 5);
		// Level 27: GuideManager brings the first five rows to the front itself.
		Step(26, GuideType.Guide_gameLayer, "Guide_27_1", none);
	}

	// Appends a step to the level's lesson: term, swap {x1, y1, x2, y2}, then the highlighted cells as x, y pairs.
	static void Step(int level, GuideType type, string term, int[] swap, params int[] cells) {
		int s = guidegamelnewplay_num[level]++;
		level_have_guide[level] = type;
		guidegamelnewplay_label[level, s, 0] = term;
		for (int k = 0; k < 4; k++) guidegamelnewplay_exchangepoint[level, s, k / 2, k % 2] = swap[k];
		for (int k = 0; k < cells.Length; k++) guidegamelnewplay_point[level, s, k / 2, k % 2] = cells[k];
	}
}
