using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class ExtrasTests {
	// Level n from a prefs file holding these saved ints, after the intro.
	static Runner Level(int n, string ints, params string[] sets) {
		var r = new Runner(Saved("\"MathThree_Level_Name\":" + n + ints), 3, n.ToString(), sets);
		r.Exec("wait 1.5");
		return r;
	}
	static string Text(string path) { var g = Engine.FindPath(path, true); return g == null ? null : g.GetComponent<UILabel>().text; }
	static GameManager Gm { get { return JMFUtils.gm; } }
	static int Count<T>() { int n = 0; foreach (Board b in Gm.board) if (b.pd is T) n++; return n; }
	static bool Full() { foreach (Board b in Gm.board) if (!b.isFilled) return false; return true; }

	[Fact]
	public void BoostersHitTheBoardAndBuyWhenNoneLeft() {
		var r = Level(3, ",\"GuideDatas_guide_level\":49,\"global_item_property_num_one\":2,\"global_item_property_num_nine\":1,\"global_item_property_num_h\":1,\"global_item_property_num_v\":1,\"global_item_property_ref\":1",
			"WinningConditions.numToGet=99,99", "WinningConditions.scoreToReach=99999");
		string before = BoardSetup.BoardText();
		r.Exec("drag property_ref 0 0");
		Assert.Equal(0, PropertyData.property_num_ref);
		Assert.NotEqual(before, BoardSetup.BoardText());
		Assert.True(Open("ResetBoardAnimation/title") && Open("ResetBoardAnimation/guanzi") && Open("ResetBoardAnimation/guanzigai"));
		r.Exec("wait 1");
		// Dropped between cells 4,4 and 5,4, in reach of both: it fires once.
		Vector3 from = Camera.main.WorldToScreenPoint(Engine.FindPath("property_one", true).transform.position);
		Engine.SetMouse(from); Engine.SetMouseButton(0, true); Engine.Step();
		Engine.SetMouse(Camera.main.WorldToScreenPoint((Gm.board[4, 4].position + Gm.board[5, 4].position) / 2)); Engine.Step();
		Engine.SetMouseButton(0, false); Engine.Step();
		Assert.Equal(1, PropertyData.property_num_one);
		r.Exec("wait 2");
		int score = Gm.score;
		r.Exec("drag property_one 4 4");
		r.Exec("wait 2");
		Assert.Equal(0, PropertyData.property_num_one);
		Assert.True(Gm.score >= score + 10);
		score = Gm.score;
		r.Exec("drag property_nine 0 0");
		r.Exec("wait 2");
		Assert.Equal(0, PropertyData.property_num_nine);
		Assert.True(Gm.score >= score + 40);
		score = Gm.score;
		r.Exec("drag property_h 4 8");
		r.Exec("wait 3");
		Assert.Equal(0, PropertyData.property_num_h);
		Assert.True(Gm.score >= score + 9 * 10);
		score = Gm.score;
		r.Exec("drag property_v 6 4");
		r.Exec("wait 8");
		Assert.Equal(0, PropertyData.property_num_v);
		Assert.True(Gm.score > score + 9 * 10);
		Assert.True(Full());
		Assert.Contains("property_v/PropCoin5/Price: 2500", r.Exec("show"));
		// None left: a tap buys one for its price; too few coins buy nothing.
		r.Exec("touch property_one");
		Assert.Equal(1000 - 750, Commondata.coin_count);
		Assert.Equal(1, PropertyData.property_num_one);
		r.Exec("touch property_nine");
		Assert.Equal(250, Commondata.coin_count);
		Assert.Equal(0, PropertyData.property_num_nine);
		r.Exec("wait 0.2");
		Assert.Contains("property_one/PropNum2/Text: 1", r.Exec("show"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ChosenPetShowsAndItsSkillFires() {
		// Pet 7 (PetSkill_8): its first game always gives 3 moves.
		var r = Level(3, ",\"GuideDatas_guide_level\":49,\"PetsDatas_currentPetId\":7");
		Assert.Contains("ChildAndPets/PetChoice/Pet8: chongwu8", r.Exec("show"));
		r.Exec("wait 5");
		Assert.Equal("23", Text("MovesLeft"));
		Assert.Equal(1, PetGameData.FirstTakePet[7]);
		// Pet 0 (PetSkill_1): a random piece becomes a line piece.
		r = Level(3, ",\"GuideDatas_guide_level\":49,\"PetsDatas_currentPetId\":0");
		r.Exec("wait 5");
		Assert.Equal(1, Count<HorizontalPiece>() + Count<VerticalPiece>());
		// On a board of line pieces alone it takes one of them (without a normal piece the search never ended).
		r = Level(3, ",\"GuideDatas_guide_level\":49,\"PetsDatas_currentPetId\":0", "GameManager.pieceLayout=" +
			string.Join(";", Enumerable.Range(0, 81).Select(i => i / 9 + "," + i % 9 + ",1," + (i / 9 + 2 * (i % 9)) % 5)));
		r.Exec("wait 5");
		Assert.Equal(81, Count<HorizontalPiece>() + Count<VerticalPiece>());
		Assert.Contains("sound: convertingSpecialFx", Engine.DeviceLog);
		// Pet 1 (PetSkill_2): 40 pieces of colour 0 give one single-cell booster.
		r = Level(3, ",\"GuideDatas_guide_level\":49,\"PetsDatas_currentPetId\":1");
		Assert.Equal("40", Text("Pet2/SkillInfoBorder/SkillNum"));
		Gm.matchCount[0] = 40;
		r.Exec("wait 5");
		Assert.Equal(1, PropertyData.property_num_one);
		// Pet 3: the win pays 200 more coins (Pet4Skill at level 1) on top of the first win's 200.
		r = Level(1, ",\"GuideDatas_guide_level\":49,\"PetsDatas_currentPetId\":3,\"global_item_property_num_nine\":1",
			"WinningConditions.numToGet=1,1", "WinningConditions.scoreToReach=10", "WinningConditions.allowedMoves=2");
		Assert.Empty(Engine.Errors);
		r.Exec("wait 3");
		r.Exec("drag property_nine 4 4");
		r.Exec("wait 20");
		Assert.Equal("400", Text("GameWinPanel/DialogWin/Coin"));
		Assert.True(Commondata.coin_count >= 1400);
	}

	[Fact]
	public void LessonStepsAcceptOnlyTheShownMoveAndAreRemembered() {
		// Level 1: two swap steps; another swap is refused.
		var r = Level(1, "");
		r.Exec("wait 2");
		Assert.Equal("Swap two pieces to line up 3 of the same in a row!", Text("GuideLabel"));
		r.Exec("tap 0 0"); r.Exec("tap 1 0"); r.Exec("wait 1");
		Assert.Equal(0, Gm.moves);
		r.Exec("tap 2 2"); r.Exec("tap 2 3"); r.Exec("wait 5");
		Assert.Equal(1, Gm.moves);
		Assert.Equal("Lines work up and down too: make a column of 3!", Text("GuideLabel"));
		r.Exec("tap 4 2"); r.Exec("tap 3 2"); r.Exec("wait 5");
		Assert.Equal(2, Gm.moves);
		Assert.False(Guidedata.guide_state);
		Assert.Equal(0, Guidedata.guide_and_level);
		// Level 6: the booster lesson takes the booster only on its cell.
		r = Level(6, ",\"GuideDatas_guide_level\":4,\"global_item_property_num_one\":2");
		r.Exec("wait 2");
		Assert.Equal("Drag this booster onto a piece to clear it!", Text("GuideLabel"));
		r.Exec("drag property_one 5 5");
		Assert.Equal(2, PropertyData.property_num_one);
		r.Exec("drag property_one 3 3"); r.Exec("wait 5");
		Assert.Equal(1, PropertyData.property_num_one);
		Assert.Equal(5, Guidedata.guide_and_level);
		// Level 15: a step without a swap moves on with Next; once done, the lesson is not shown again.
		r = Level(15, ",\"GuideDatas_guide_level\":13");
		r.Exec("wait 2");
		Assert.Null(Text("GuideLabel"));
		Assert.NotNull(Text("GuideLabel_15_1"));
		r.Exec("click GuideNext"); r.Exec("wait 4");
		Assert.Equal(14, Guidedata.guide_and_level);
		r.Exec("scene 15"); r.Exec("wait 3");
		Assert.Null(Text("GuideLabel_15_1"));
		Assert.Empty(Engine.Errors);
	}
}
