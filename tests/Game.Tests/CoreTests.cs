/*
 * Plays a level board through tap and wait commands and checks the GameManager's state afterwards:
 * its moves, score, per-colour match counts, fill and line pieces. Each test builds its start
 * position from layout strings that the helpers below assemble, and reads the board through two
 * checks, one for fill and one for standing lines.
 */
using System.Collections.Generic;
using Xunit;

// The match-3 core through a level scene (level 3: no tutorial) once its intro has started the game, start
// layouts set as a scene file would.
public class CoreTests {
	/// <summary>
	/// Starts scene 3 with seed 1 and the given settings, then waits 1.5 s before handing back
	/// JMFUtils.gm, so the board is in play when the test begins.
	/// </summary>
	static GameManager Level(out Runner r, params string[] sets) {
		r = new Runner(LoadTests.Prefs(), 1, "3", sets);
		r.Exec("wait 1.5");
		return JMFUtils.gm;
	}
	/// <summary>
	/// Reads the ints four at a time as x, y, kind, colour, so Pieces(4,4,4,0,5,4,0,2) gives
	/// "GameManager.pieceLayout=4,4,4,0;5,4,0,2"; a count that is not a multiple of four throws on
	/// the last group.
	/// </summary>
	static string Pieces(params int[] xyKindColour) {
		var parts = new List<string>();
		for (int i = 0; i < xyKindColour.Length; i += 4) parts.Add(xyKindColour[i] + "," + xyKindColour[i + 1] + "," + xyKindColour[i + 2] + "," + xyKindColour[i + 3]);
		return "GameManager.pieceLayout=" + string.Join(";", parts);
	}
	static bool Full(GameManager gm) {
		// Only cells whose panel reports fillable must hold a piece, so a block panel's empty cell
		// does not make the board count as not full.
		foreach (Board b in gm.board) if (b.panel.pnd.isFillable(b.panel) && !b.isFilled) return false;
		return true;
	}
	static bool AnyLine(GameManager gm) {
		foreach (Board b in gm.board)
			if (gm.linkedCubes(b.arrayRef[0], b.arrayRef[1], 1, 0).Count >= 3 || gm.linkedCubes(b.arrayRef[0], b.arrayRef[1], 0, 1).Count >= 3) return true;
		return false;
	}

	[Fact]
	public void BoardStartsFullWithoutLinesAndWithItsPanels() {
		// Cell 4,4 is set to panel type 2 and cell 2,6 to type 3, which the test below checks as a
		// block panel and a shaded panel.
		var gm = Level(out _, "GameManager.panelLayout=4,4,2,1;2,6,3,1");
		Assert.Equal(GameState.GameActive, gm.gameState);
		Assert.True(gm.canMove);
		Assert.True(Full(gm));
		Assert.False(AnyLine(gm));
		// Every piece's slotNum must lie between 0 and NumOfActiveType - 1.
		foreach (Board b in gm.board) if (b.isFilled) Assert.InRange(b.piece.slotNum, 0, gm.NumOfActiveType - 1);
		Assert.True(gm.board[4, 4].panel.pnd is BlockPanel && !gm.board[4, 4].isFilled);
		Assert.True(gm.board[2, 6].panel.pnd is ShadedPanel && gm.board[2, 6].isFilled);
	}

	[Fact]
	public void MatchingSwapClearsScoresAndUsesAMove() {
		// Colour 0 sits at 0,0, 1,0 and 2,1, and 2,0 holds colour 1. Tapping 2,1 and then 2,0
		// brings colour 0 into row 0 at x 0 to 2, a line of three.
		var gm = Level(out var r, Pieces(0, 0, 0, 0, 1, 0, 0, 0, 2, 1, 0, 0, 2, 0, 0, 1, 3, 0, 0, 2, 2, 2, 0, 3));
		r.Exec("tap 2 1");
		r.Exec("tap 2 0");
		r.Exec("wait 3");
		Assert.Equal(1, gm.moves);
		Assert.True(gm.score > 0);
		Assert.True(gm.matchCount[0] >= 3);
		Assert.True(Full(gm));
	}

	[Fact]
	public void SwapWithoutLineIsUndone() {
		// After 0,0 and 1,0 swap, neither piece makes a line with its set neighbours. Moves stays
		// 0 and both cells keep their first colours, which shows that the swap was undone.
		var gm = Level(out var r, Pieces(0, 0, 0, 0, 1, 0, 0, 1, 2, 0, 0, 2, 0, 1, 0, 3, 1, 1, 0, 4, 0, 2, 0, 1, 1, 2, 0, 0, 2, 1, 0, 0));
		r.Exec("tap 0 0");
		r.Exec("tap 1 0");
		r.Exec("wait 1");
		Assert.Equal(0, gm.moves);
		Assert.Equal(0, gm.board[0, 0].piece.slotNum);
		Assert.Equal(1, gm.board[1, 0].piece.slotNum);
	}

	[Fact]
	public void BoardWithoutMoveIsShuffled() {
		var cells = new List<int>();
		// Colour x%2 + 2*(y%2) tiles the board in 2x2 blocks, with 0,0=0, 1,0=1, 0,1=2 and 1,1=3.
		// Equal colours are therefore never next to each other, and no single swap lines up three,
		// so the game must shuffle the board.
		for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++) cells.AddRange(new[] { x, y, 0, x % 2 + 2 * (y % 2) });
		var gm = Level(out var r, Pieces(cells.ToArray()));
		r.Exec("wait 1");
		Assert.True(gm.checkedPossibleMove);
		Assert.True(gm.hasPossibleMove());
		Assert.False(AnyLine(gm));
	}

	[Fact]
	public void FourInARowMakesALinePieceThatClearsItsRow() {
		// The same shape as the three-match test, with one more colour 0 at 3,0: the swap fills
		// row 0 from x 0 to 3, and that four becomes a horizontal line piece of colour 0 at 2,0.
		var gm = Level(out var r, Pieces(0, 0, 0, 0, 1, 0, 0, 0, 3, 0, 0, 0, 2, 1, 0, 0, 2, 0, 0, 1, 4, 0, 0, 2, 2, 2, 0, 3));
		r.Exec("tap 2 1");
		r.Exec("tap 2 0");
		r.Exec("wait 0.4");
		Assert.IsType<HorizontalPiece>(gm.board[2, 0].pd);
		Assert.Equal(0, gm.board[2, 0].piece.slotNum);
		int before = gm.score;
		// Destroying the line piece directly must empty all nine cells of row 0 and add to the
		// score.
		gm.board[2, 0].forceDestroyBox();
		for (int x = 0; x < 9; x++) Assert.Null(gm.board[x, 0].piece);
		Assert.True(gm.score > before);
	}

	[Fact]
	public void SpecialFiveClearsAColour() {
		// 4,4 holds a kind-4 piece and 5,4 a colour-2 piece. The colour-2 count is taken before
		// the swap so the test can require at least that many colour-2 matches.
		var gm = Level(out var r, Pieces(4, 4, 4, 0, 5, 4, 0, 2));
		int twos = gm.colourCells(2).Count;
		r.Exec("tap 4 4");
		r.Exec("tap 5 4");
		r.Exec("wait 0.3");
		Assert.Equal(1, gm.moves);
		Assert.True(gm.matchCount[2] >= twos);
		Assert.Null(gm.board[5, 4].piece);
	}

	[Fact]
	public void RefreshLeavesAFullBoardWithAMove() {
		var gm = Level(out var r);
		gm.property_refreash();
		r.Exec("wait 1");
		Assert.True(Full(gm));
		Assert.True(gm.hasPossibleMove());
		Assert.False(AnyLine(gm));
	}
}
