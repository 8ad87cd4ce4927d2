using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

// Rules the match-3 jobs rest on, through a level scene (level 3, no tutorial) after its intro: special shapes,
// combinations and chains, walls, holes and blocks, swap refusals, lollipops.
public class RuleTests {
	static GameManager Level(out Runner r, string pieces, params string[] sets) {
		r = new Runner(Saved("\"MathThree_Level_Name\":3,\"GuideDatas_guide_level\":49,\"global_item_property_num_one\":1"), 1, "3", new[] { "GameManager.pieceLayout=" + pieces }.Concat(sets));
		r.Exec("wait 1.5");
		return JMFUtils.gm;
	}
	static void Swap(Runner r, int x1, int y1, int x2, int y2, float wait) {
		r.Exec("tap " + x1 + " " + y1); r.Exec("tap " + x2 + " " + y2); r.Exec("wait " + wait);
	}
	static bool Full(GameManager gm) {
		foreach (Board b in gm.board) if (b.panel.pnd.isFillable(b.panel) && !b.isFilled) return false;
		return true;
	}

	[Fact]
	public void ShapesMakeTheirSpecials() {
		// an L of three and three (row 0 x 0..2, column 2 y 0..2) makes a bomb where the move was made
		var gm = Level(out var r, "0,0,0,0;1,0,0,0;2,0,0,1;3,0,0,0;4,0,0,2;2,1,0,0;2,2,0,0;2,3,0,4;3,1,0,3;3,2,0,4;1,1,0,3;1,2,0,2");
		Swap(r, 3, 0, 2, 0, 0.4f);
		Assert.Equal(1, gm.moves);
		Assert.IsType<BombPiece>(gm.board[2, 0].pd);
		Assert.Equal(0, gm.board[2, 0].piece.slotNum);
		// five in a row makes a SpecialFive
		gm = Level(out r, "0,0,0,0;1,0,0,0;2,0,0,1;3,0,0,0;4,0,0,0;5,0,0,2;2,1,0,0;1,1,0,2;3,1,0,3;2,2,0,4");
		Swap(r, 2, 1, 2, 0, 0.4f);
		Assert.IsType<SpecialFive>(gm.board[2, 0].pd);
		// two separate threes from one swap (a row and a column not sharing a cell) make no special
		gm = Level(out r, "0,0,0,0;1,0,0,0;2,0,0,1;3,0,0,0;4,0,0,2;3,1,0,1;3,2,0,1;2,1,0,3;4,1,0,4;3,3,0,2;2,2,0,4");
		Swap(r, 3, 0, 2, 0, 0.4f);
		Assert.Equal(1, gm.moves);
		foreach (Board b in gm.board) Assert.False(b.isFilled && b.pd.isSpecial, BoardSetup.BoardText());
		Assert.True(gm.matchCount[0] >= 3 && gm.matchCount[1] >= 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SwappedSpecialsCombine() {
		// line + line: the row and the column through the first cell tapped; the line goal counts both
		var gm = Level(out var r, "4,4,1,0;5,4,2,1", "WinningConditions.isCollectSpecialHV=true", "WinningConditions.SpecialHVNeed=3");
		Swap(r, 4, 4, 5, 4, 0.25f);
		foreach (Board b in gm.board) Assert.Equal(b.arrayRef[0] == 4 || b.arrayRef[1] == 4, b.piece == null);
		Assert.Equal(1, JMFUtils.wc.SpecialHVNeed);
		// bomb + bomb: the 5 x 5 square; a goal already met stays at 0
		gm = Level(out r, "4,4,3,0;5,4,3,1", "WinningConditions.isCollectSpecialBoom=true", "WinningConditions.SpecialBoomNeed=1");
		Swap(r, 4, 4, 5, 4, 0.25f);
		foreach (Board b in gm.board) Assert.Equal(System.Math.Abs(b.arrayRef[0] - 4) <= 2 && System.Math.Abs(b.arrayRef[1] - 4) <= 2, b.piece == null);
		Assert.Equal(0, JMFUtils.wc.SpecialBoomNeed);
		// SpecialFive + bomb: every piece of the bomb's colour becomes a bomb, and each fires
		gm = Level(out r, "4,4,4,0;5,4,3,2", "WinningConditions.SpecialBoomNeed=40");
		var twos = gm.colourCells(2);
		Swap(r, 4, 4, 5, 4, 0.25f);
		Assert.All(twos, b => Assert.Null(b.piece));
		Assert.Equal(40 - twos.Count, JMFUtils.wc.SpecialBoomNeed);
		// SpecialFive + SpecialFive: the whole board
		gm = Level(out r, "4,4,4,0;5,4,4,0");
		Swap(r, 4, 4, 5, 4, 0.25f);
		foreach (Board b in gm.board) Assert.Null(b.piece);
		Assert.Equal(1, gm.moves);
		r.Exec("wait 4");
		Assert.True(Full(gm));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APowerSetsOffTheSpecialsItHitsAndEachCountsItsGoal() {
		// a line of three with a line piece clears row 4: the bomb and the SpecialFive there fire in turn
		Level(out var r, "0,4,1,0;1,4,0,0;2,4,0,1;2,5,0,0;1,5,0,2;3,5,0,3;2,6,0,4;3,4,0,2;2,3,0,3;6,4,3,1;8,4,4,0",
			"WinningConditions.isGetTypesGame=false", "WinningConditions.isCollectSpecialHV=true", "WinningConditions.SpecialHVNeed=2",
			"WinningConditions.isCollectSpecialBoom=true", "WinningConditions.SpecialBoomNeed=2", "WinningConditions.isCollectSpecialRainbow=true", "WinningConditions.SpecialRainbowNeed=2");
		Swap(r, 2, 5, 2, 4, 0.4f);
		var wc = JMFUtils.wc;
		Assert.Equal(new[] { 1, 1, 1 }, new[] { wc.SpecialHVNeed, wc.SpecialBoomNeed, wc.SpecialRainbowNeed });
		Assert.Equal(3, JMFUtils.gm.gum.typeCurrentCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WallsHolesAndBlocks() {
		var gm = Level(out var r, "0,0,0,0;1,0,0,0;2,0,0,1;2,1,0,0;1,1,0,2;3,1,0,3;2,2,0,4;3,0,0,2;" +
			"3,5,0,0;4,5,0,0;5,5,0,1;5,4,0,0;4,4,0,2;6,4,0,3;5,3,0,4;2,5,0,3;6,5,0,2;2,6,0,1;2,7,0,2",
			"GameManager.wallLayout=1,0,v;3,5,h", "GameManager.panelLayout=4,6,1,0;5,6,2,1");
		// a wall refuses the swap across it (the second tap selects instead)
		r.Exec("tap 1 0"); r.Exec("tap 2 0");
		Assert.Same(gm.board[2, 0], gm.selected);
		// no line across a wall: the swap is undone
		Swap(r, 2, 1, 2, 0, 1);
		Assert.Equal(0, gm.moves);
		Assert.Equal(1, gm.board[2, 0].piece.slotNum);
		// row 5 x 3..5 cleared: the piece above the wall stays, the one above the hole falls through it, the cell under the block
		// is filled from the side
		GamePiece aboveWall = gm.board[3, 6].piece, aboveHole = gm.board[4, 7].piece;
		Swap(r, 5, 4, 5, 5, 3);
		Assert.Equal(1, gm.moves);
		Assert.Same(aboveWall, gm.board[3, 6].piece);
		Assert.Same(aboveHole, gm.board[4, 5].piece);
		Assert.True(Full(gm), BoardSetup.BoardText());
		Assert.Null(gm.board[4, 6].piece);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TwoWallsOnOneCell() {
		// a wall on the right of (1,0) and one above it: each refuses its swap (the tap selects instead)
		var gm = Level(out var r, "", "GameManager.wallLayout=1,0,v;1,0,h");
		r.Exec("tap 1 0"); r.Exec("tap 2 0");
		Assert.Same(gm.board[2, 0], gm.selected);
		r.Exec("tap 1 1"); r.Exec("tap 1 0");
		Assert.Same(gm.board[1, 0], gm.selected);
		Assert.Equal(2, gm.subPanels.Count);
	}

	[Fact]
	public void ChocolateAndMonsterAtTheBoardEdge() {
		// chocolate on the top row spreads and a monster on the right edge moves: their look beside the board finds no cell
		var gm = Level(out var r, "0,0,0,0;1,0,0,0;2,1,0,0;2,0,0,1;3,0,0,2;2,2,0,3", "GameManager.panelLayout=4,8,12,1;8,4,15,1",
			"WinningConditions.isRandomMonsterGame=true", "RandomMonsterPanel.movesToWait=0");
		Swap(r, 2, 1, 2, 0, 3);
		Assert.Equal(2, JMFUtils.wc.chocolatePanelList.Count);
		Assert.False(gm.board[8, 4].panel.pnd is RandomMonsterPanel);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TapsThatCannotSwap() {
		var gm = Level(out var r, "0,0,0,0;1,0,0,0;2,1,0,0;2,0,0,1;3,0,0,2;2,2,0,3;7,7,1,0;8,7,0,1;8,6,0,2;8,8,0,3", "GameManager.panelLayout=5,6,2,1");
		// diagonal: the second cell is selected instead; a block cannot be selected
		r.Exec("tap 4 4"); r.Exec("tap 5 5");
		Assert.Same(gm.board[5, 5], gm.selected);
		r.Exec("tap 5 6");
		Assert.Null(gm.selected);
		// a line piece swapped with a plain piece without a line is swapped back, unfired
		Swap(r, 7, 7, 8, 7, 1);
		Assert.IsType<HorizontalPiece>(gm.board[7, 7].pd);
		Assert.Equal(0, gm.moves);
		// taps while the board moves are ignored
		r.Exec("tap 2 1"); r.Exec("tap 2 0"); r.Exec("tap 4 4");
		Assert.Null(gm.selected);
		r.Exec("wait 2");
		Assert.Equal(1, gm.moves);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LollipopCracksOnTheFirstBlastAndCountsOnTheSecond() {
		var gm = Level(out var r, "0,0,0,0;1,0,0,0;2,1,0,0;2,0,0,1;3,0,0,2;2,2,0,3;1,1,5,0", "WinningConditions.isLollipopGame=true",
			"WinningConditions.lollipopNeed=2", "LollipopPiece.chanceToSpawn=0");
		var wc = JMFUtils.wc;
		GamePiece lolly = gm.board[1, 1].piece;
		// the line under it splashes it: cracked, not counted, and it falls into the cleared cell
		Swap(r, 2, 1, 2, 0, 2);
		Assert.IsType<LollipopPiece_2>(lolly.pd);
		Assert.Same(lolly, gm.board[1, 0].piece);
		Assert.Equal(2, wc.lollipopNeed);
		int count = gm.gum.typeCurrentCount;
		// a booster on it takes it off and counts it
		r.Exec("drag property_one 1 0"); r.Exec("wait 2");
		Assert.Null(lolly.pd);
		Assert.Equal(1, wc.lollipopNeed);
		Assert.Equal(count + 1, gm.gum.typeCurrentCount);
		Assert.Equal(0, PropertyData.property_num_one);
		Assert.Empty(Engine.Errors);
	}
}
