using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Goals and obstacles through a level scene (level 3) whose settings turn them on. Each test swaps (2,1) and (2,0)
// to line up colour 0 at x 0..2 of row 0 (extra start pieces and panels as given).
public class GoalTests {
	const string Line = "0,0,0,0;1,0,0,0;2,1,0,0;2,0,0,1;3,0,0,2;2,2,0,3";
	static GameManager Play(out Runner r, float wait, string pieces, string panels, params string[] sets) {
		var all = new List<string>(sets) { "GameManager.pieceLayout=" + Line + pieces, "GameManager.panelLayout=" + panels };
		r = new Runner(LoadTests.Prefs(), 1, "3", all);
		r.Exec("wait 1.5");
		r.Exec("tap 2 1");
		r.Exec("tap 2 0");
		r.Exec("wait " + wait);
		Assert.Empty(Engine.Errors);
		return JMFUtils.gm;
	}
	// (2 moves: one used, one turned into a special at the end; the result's saving after GameOver expects levels 1
	// and 2 played before level 3)
	static void Won(Runner r) {
		r.Exec("wait 12");
		Assert.True(JMFUtils.wc.isPlayerWon());
		Assert.True(JMFUtils.gm.gameState == GameState.GameOver, r.Show());
	}

	[Fact]
	public void ColourGoalCountedDownWins() {
		var gm = Play(out var r, 1, "", "", "WinningConditions.isScoreGame=false", "WinningConditions.allowedMoves=2", "WinningConditions.numToGet=3");
		Assert.True(gm.matchCount[0] >= 3 && gm.gum.typeCurrentCount >= 3);
		Won(r);
	}

	[Fact]
	public void ClearedShadesWin() {
		var gm = Play(out var r, 1, "", "0,0,3,1;1,0,3,1;2,0,3,1", "WinningConditions.isScoreGame=false", "WinningConditions.allowedMoves=2", "WinningConditions.isGetTypesGame=false",
			"WinningConditions.isClearShadedGame=true", "WinningConditions.shadesRequiredNeed=3", "WinningConditions.shadesEndsGame=true");
		Assert.Equal(0, JMFUtils.wc.shadesRequiredNeed);
		Assert.False(gm.board[1, 0].panel.pnd is ShadedPanel);
		Won(r);
	}

	[Fact]
	public void TreasureAtItsGoalCountsDown() {
		var gm = Play(out _, 3, ";1,1,10,0", "", "WinningConditions.isTreasureGame=true", "WinningConditions.spawnTreasuerType=2",
			"WinningConditions.treasureGoal=1:0", "WinningConditions.maxOnScreen=1");
		Assert.Equal(1, JMFUtils.wc.spawnTreasuerType[0]);
		Assert.False(gm.board[1, 0].pd is TreasurePiece);
	}

	[Fact]
	public void RandomMonsterDestroyedCountsDown() {
		Play(out _, 2, "", "1,1,15,1", "WinningConditions.isRandomMonsterGame=true", "WinningConditions.randomMonsterNeed=2");
		Assert.Equal(1, JMFUtils.wc.randomMonsterNeed);
		Assert.Empty(JMFUtils.wc.randomMosnsterList);
	}

	[Fact]
	public void LinePieceThroughColourJelliesWins() {
		// the line (colour 0) clears jellies of colour 2 and 0 alike
		Play(out var r, 1, ";1,0,1,0", "5,0,7,3;7,0,7,1", "WinningConditions.isScoreGame=false", "WinningConditions.allowedMoves=2",
			"WinningConditions.isGetTypesGame=false", "WinningConditions.isColorJellyGame=true", "WinningConditions.isColorJellyEnd=true", "WinningConditions.needColorJelly=2");
		Assert.Empty(JMFUtils.wc.ColorJellyList);
		Won(r);
	}

	[Fact]
	public void ChocolateSpreadsOnlyAfterAMoveThatBrokeNone() {
		var gm = Play(out _, 2.5f, "", "6,6,12,1");
		Assert.Equal(2, JMFUtils.wc.chocolatePanelList.Count);
		Assert.Equal(1, gm.moves);
		// broken beside the line (1,1) and by the line piece's row (8,0): the one left does not spread
		gm = Play(out _, 2.5f, ";1,0,1,0", "0,8,12,1;1,1,12,1;8,0,12,1");
		Assert.Equal(new[] { gm.board[0, 8].panel }, JMFUtils.wc.chocolatePanelList);
		Assert.False(gm.board[1, 1].panel.pnd is ChocolatePanel || gm.board[8, 0].panel.pnd is ChocolatePanel);
	}

	[Fact]
	public void BossLosesHealthAndItsDeathWins() {
		var gm = Play(out var r, 1, "", "1,1,5,3", "WinningConditions.isScoreGame=false", "WinningConditions.allowedMoves=2", "WinningConditions.isGetTypesGame=false",
			"WinningConditions.isBossGame=true", "WinningConditions.bossEndGame=true", "WinningConditions.totalbloodcount=3");
		var wc = JMFUtils.wc;
		Assert.Equal("2", wc.BloodBarobj.GetComponent<BloodBar1>().current_count);
		Assert.Null(Engine.FindPath("TopBar/Star1", true));
		gm.board[1, 1].SplashDamage();
		gm.board[1, 1].SplashDamage();
		Assert.True(wc.isBossDead);
		Won(r);
	}

	[Fact]
	public void ClimbingMonsterAtTheTopLoses() {
		// the one monster of the goal escapes: not collected, so no win
		var gm = Play(out var r, 4, ";4,7,9,5", "", "WinningConditions.isUpMonsterGame=true", "WinningConditions.upMonsterCollected=0,0,0,0,0,1",
			"WinningConditions.upMonsterGoal=4:8", "WinningConditions.isScoreGame=false", "WinningConditions.isGetTypesGame=false");
		Assert.Equal(1, JMFUtils.wc.upMonsterCollected[5]);
		Assert.Equal(2, JMFUtils.wc.noMoreType);
		Assert.True(gm.gum.monsterwon.activeSelf);
	}

	[Fact]
	public void SpawnedCountdownBombsTakeColours() {
		// the start board, no swap
		new Runner(LoadTests.Prefs(), 1, "3", new[] { "WinningConditions.isHaveCountDownBoom=true", "WinningConditions.countDownBoomSpawn=20" }).Exec("wait 1.5");
		var colours = new HashSet<int>();
		foreach (Board b in JMFUtils.gm.board) if (b.pd is CountDownBoom) colours.Add(b.piece.slotNum);
		Assert.True(colours.Count > 1, BoardSetup.BoardText());
		// a colour weighed 0 is never a bomb's, not even when the pick is the whole weight
		new Runner(LoadTests.Prefs(), 1, "3", new[] { "WinningConditions.isHaveCountDownBoom=true", "WinningConditions.countDownBoomSpawn=20",
			"CountDownBoom.weights=0,1,1,1,1" }).Exec("wait 1.5");
		colours.Clear();
		foreach (Board b in JMFUtils.gm.board) if (b.pd is CountDownBoom) colours.Add(b.piece.slotNum);
		Assert.True(colours.Count > 1 && !colours.Contains(0), BoardSetup.BoardText());
	}

	[Fact]
	public void CountdownBombAtZeroLoses() {
		var gm = Play(out var r, 4, ";8,8,8,5", "", "WinningConditions.BoomMoves=1");
		Assert.Equal(3, JMFUtils.wc.noMoreType);
		Assert.True(gm.gum.timeboontrigger.activeSelf);
	}
}
