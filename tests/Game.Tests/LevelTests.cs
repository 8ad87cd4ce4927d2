/*
 * Plays levels through a Runner of tap, click, key, wait and scene commands, then checks UI text,
 * PlayerPrefs and static game state. Level saves every earlier level as played and starts level n,
 * failing unless play is active. Swap copies the board colours to a grid, tries neighbour swaps
 * there with Line and taps the first swap that forms a run. Gum and Wc are read afresh on each
 * use, so they follow the latest Runner.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class LevelTests {
	// Level n with levels 1..n-1 cleared (once, 1 star), the tutorials done, and more saved ints; cross-scene statics cleared.
	static Runner Level(int n, string ints = "", params string[] sets) {
		// For n = 3 this gives "[1,10,1],[1,10,1]", one record per earlier level; for n = 1 it is
		// empty and the saved list is "[]".
		string infos = string.Join(",", Enumerable.Repeat("[1,10,1]", n - 1));
		// Extra ints are appended after the guide entry, so callers must start them with a comma.
		string p = Saved("\"MathThree_Level_Name\":" + n + ",\"global_item_level_num\":" + (n - 1) + ",\"GuideDatas_guide_level\":49" + ints, "\"global_item_level_infos\":\"[" + infos + "]\"");
		var r = new Runner(p, 3, n.ToString(), sets);
		r.Exec("wait 1.5");
		Assert.Equal(GameState.GameActive, JMFUtils.gm.gameState);
		return r;
	}
	static GameUIManager Gum { get { return JMFUtils.gm.gum; } }
	static WinningConditions Wc { get { return JMFUtils.wc; } }
	/// <summary>
	/// Lowered colour and score targets that the win tests reach after one colour 0 swap and the
	/// long wait that follows it.
	/// </summary>
	static string[] Win = { "WinningConditions.numToGet=3", "WinningConditions.scoreToReach=50" };

	// Taps a swap of neighbours that makes a line (of that colour unless -1).
	static void Swap(Runner r, int colour = -1) {
		GameManager gm = JMFUtils.gm;
		int w = gm.boardWidth, h = gm.boardHeight;
		// Any cell not holding a NormalPiece becomes -1 and is never swapped, so a -1 cell can
		// never join a run that Line tests.
		int[,] g = new int[w, h];
		for (int x = 0; x < w; x++)
			for (int y = 0; y < h; y++) g[x, y] = gm.board[x, y].pd is NormalPiece ? gm.board[x, y].piece.slotNum : -1;
		for (int x = 0; x < w; x++)
			for (int y = 0; y < h; y++)
				for (int d = 0; d < 2; d++) {
					int x2 = x + 1 - d, y2 = y + d;
					if (x2 >= w || y2 >= h || g[x, y] < 0 || g[x2, y2] < 0) continue;
					// The swap happens only in the copy and is undone on the next line; both ends
					// are tested because either moved piece may complete the run.
					int a = g[x, y]; g[x, y] = g[x2, y2]; g[x2, y2] = a;
					// When a colour is given, a run of any other colour does not count; for
					// example, a colour 1 run is passed over when colour 0 is asked for.
					bool ok = (Line(g, x, y) && (colour < 0 || g[x, y] == colour)) || (Line(g, x2, y2) && (colour < 0 || g[x2, y2] == colour));
					g[x2, y2] = g[x, y]; g[x, y] = a;
					if (!ok) continue;
					r.Exec("tap " + x + " " + y); r.Exec("tap " + x2 + " " + y2); r.Exec("wait 2");
					return;
				}
		Assert.Fail("no swap");
	}
	/// <summary>
	/// Counts the run through (x, y) on each axis: n starts at 1, and each direction walks until
	/// the grid edge or a different value. For a row 1,0,0,0 checked at x = 2, one cell is added
	/// each way, so n = 3 and the result is true. The two axes are never added together.
	/// </summary>
	static bool Line(int[,] g, int x, int y) {
		for (int d = 0; d < 2; d++) {
			int n = 1;
			for (int s = -1; s <= 1; s += 2)
				for (int i = 1; ; i++) {
					int nx = x + (d == 0 ? i * s : 0), ny = y + (d == 1 ? i * s : 0);
					if (nx < 0 || ny < 0 || nx >= g.GetLength(0) || ny >= g.GetLength(1) || g[nx, ny] != g[x, y]) break;
					n++;
				}
			if (n >= 3) return true;
		}
		return false;
	}

	[Fact]
	public void StartShowsGoalsMovesLevelThenFollowsPlayAndTimerCountsDown() {
		var r = Level(3);
		string s = r.Show();
		Assert.Contains("Goals2/Slot1: Normal 0\nUI Root/TopBar/Goals/Goals2/Slot1/count: 10\nUI Root/TopBar/Goals/Goals2/Slot2: Normal 1\nUI Root/TopBar/Goals/Goals2/Slot2/count 1: 10", s);
		Assert.Equal("20", Text("TopBar/MovesLeft"));
		Assert.Equal("3", Text("LevelLabel/LevelNum"));
		Swap(r, 0);
		Assert.Equal("19", Text("TopBar/MovesLeft"));
		Assert.Equal(JMFUtils.gm.score.ToString(), Text("TopBar/Score"));
		Assert.Equal((10 - JMFUtils.gm.matchCount[0]).ToString(), Text("Goals2/Slot1/count"));
		Assert.True(Gum.typeCurrentCount > 0 && Gum.FillBar.fillAmount > 0);
		r = Level(3, "", "WinningConditions.isTimerGame=true", "WinningConditions.isMaxMovesGame=false", "WinningConditions.TimeGiven=30");
		Assert.False(Open("TopBar/MovesLeft"));
		r.Exec("wait 3");
		// About three seconds pass from the starting 30; the range leaves room for when the
		// countdown began and how the label rounds.
		Assert.InRange(int.Parse(Text("TopBar/TimeLeft")), 25, 28);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseResumeSwitchesExitCostsAHeartRestartOpensPlayPanel() {
		var r = Level(3);
		r.Exec("key escape");
		Assert.True(Open("UI Root/PausePanel") && Commondata.pause);
		Assert.Equal(0f, Time.timeScale);
		r.Exec("click ButtonResume");
		Assert.False(Open("UI Root/PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		// An application pause followed by a resume brings the pause panel back with time still
		// stopped, rather than resuming play.
		r.Exec("pause"); r.Exec("resume");
		Assert.True(Open("UI Root/PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		r.Exec("click MusicOn"); r.Exec("click SoundOn");
		Assert.True(Open("PausePanel/MusicOff") && Open("PausePanel/SoundOff") && !Open("PausePanel/MusicOn"));
		Assert.False(Gum.audioPlayer.enableMusic || Gum.audioPlayer.enableSoundFX);
		r.Exec("click ButtonExit");
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal(4, Singleton<GameDataManager>.Instance.getHeartNum());
		Assert.Contains(Engine.DeviceLog, l => l.StartsWith("notification scheduled"));
		r = Level(3);
		r.Exec("click ButtonPause"); r.Exec("click ButtonRestart"); r.Exec("wait 1");
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("3", Text("PanelPlay/bg/Panel/LevelNumber"));
	}

	[Fact]
	public void OutOfMovesOrTimeBuysMoreForCoinsOrAVideoElseLoses() {
		var r = Level(3, "", "WinningConditions.allowedMoves=1");
		Swap(r); r.Exec("wait 2");
		Assert.True(Open("UI Root/PanelBuyMore"));
		r.Exec("click PanelBuyMore/ButtonBuy");
		Assert.True(Open("UI Root/PanelNoMoreCoin"));
		r.Exec("click PanelBuyMore/ButtonCancel");
		Assert.True(Open("UI Root/GameLosePanel"));
		Engine.FindPath("PanelAds/PanelEarnmoves", false).SetActive(true);
		r.Exec("click ButtonPlayVideo");
		Assert.Contains("ad: rewarded video shown", Engine.DeviceLog);
		// allowedMoves becomes 4 while the label reads 3; the difference is the one move already
		// made.
		Assert.Equal(4, Wc.allowedMoves);
		Assert.Equal("3", Text("TopBar/MovesLeft"));
		Assert.Equal(GameState.GameActive, JMFUtils.gm.gameState);
		r = Level(3, ",\"global_item_coin_count\":5000", "WinningConditions.isTimerGame=true", "WinningConditions.isMaxMovesGame=false", "WinningConditions.TimeGiven=2");
		r.Exec("wait 3");
		Assert.True(Open("UI Root/PanelBuyMore"));
		r.Exec("click PanelBuyMore/ButtonBuy"); r.Exec("wait 1");
		// Going by the asserted numbers, the purchase adds 10 seconds to the 2 given and takes
		// 1800 of the saved 5000 coins.
		Assert.Equal(12f, Wc.TimeGiven);
		Assert.Equal(3200, Commondata.coin_count);
		Assert.False(Open("UI Root/PanelBuyMore"));
		Assert.Equal(GameState.GameActive, JMFUtils.gm.gameState);
	}

	[Fact]
	public void WinPopsLeftoverMovesSavesProgressPaysCoinsAndGoesToNextLevel() {
		var r = Level(3, "", Win);
		// The long wait covers the end of the level, where leftover moves are used up as specials
		// and popped, as the sound, the zero moves and the absence of line pieces below show.
		Swap(r, 0); r.Exec("wait 25");
		Assert.True(Open("UI Root/GameWinPanel"));
		Assert.Contains("sound: convertingSpecialFx", Engine.DeviceLog);
		Assert.Equal(0, JMFUtils.wc.allowedMoves);
		foreach (Board b in JMFUtils.gm.board) Assert.False(b.pd is HorizontalPiece || b.pd is VerticalPiece);
		int stars = new[] { 1, 2, 3 }.Count(i => Open("DialogWin/Star" + i));
		Assert.True(stars > 0);
		Assert.Equal("200", Text("DialogWin/Coin"));
		Assert.True(Open("Targets1/Slot1/enough"));
		Assert.Equal(stars, PlayerPrefs.GetInt("SnowTotalNumber"));
		// The new record is appended after the two records that Level saved, as stars, then score,
		// then 1.
		Assert.Contains("[1,10,1],[" + stars + "," + JMFUtils.gm.score + ",1]]", PlayerPrefs.GetString("global_item_level_infos"));
		Assert.Equal(3, PlayerPrefs.GetInt("global_item_level_num"));
		Assert.True(Commondata.coin_count >= 1200);
		Assert.Equal("3", PlayerPrefs.GetString("PassFiveLevel"));
		r.Exec("click ButtonNext"); r.Exec("wait 1");
		Assert.Equal("map", Application.loadedLevelName);
		Assert.Equal("4", Text("PanelPlay/bg/Panel/LevelNumber"));
	}

	[Fact]
	public void LoseShowsLosePanelSpendsAHeartAndClosesToMap() {
		var r = Level(3, "", "WinningConditions.allowedMoves=1");
		Swap(r); r.Exec("wait 2");
		r.Exec("click PanelBuyMore/ButtonCancel");
		Assert.True(Open("UI Root/GameLosePanel"));
		Assert.Equal("3", Text("DialogLose/LevelNum"));
		Assert.Contains("noenough", r.Show());
		Assert.Equal(4, Singleton<GameDataManager>.Instance.getHeartNum());
		Assert.Contains(Engine.DeviceLog, l => l.StartsWith("notification scheduled"));
		r.Exec("click ButtonCloseLose");
		Assert.Equal("map", Application.loadedLevelName);
	}

	[Fact]
	public void FirstWinOfLevel5GivesBoostersAndOfLevel10APetOnce() {
		var r = Level(5, "", Win);
		int one = PropertyData.property_num_one;
		Swap(r, 0); r.Exec("wait 25");
		Assert.Equal(one + 3, PropertyData.property_num_one);
		Assert.Equal(1, PlayerPrefs.GetInt("pro_one"));
		// Replaying level 5 in the same Runner wins again but gives no second booster gift.
		r.Exec("scene 5"); r.Exec("wait 1.5"); Swap(r, 0); r.Exec("wait 25");
		Assert.True(Open("UI Root/GameWinPanel"));
		Assert.Equal(one + 3, PropertyData.property_num_one);
		r = Level(10, "", Win);
		Swap(r, 0); r.Exec("wait 25");
		Assert.Equal(1, PlayerPrefs.GetInt("RewardPet_Lv10"));
		Assert.Equal(1, PetGameData.PetUnlockOrNot[0]);
		// Joining the errors makes a failure print every logged error.
		Assert.Equal("", string.Join("\n", Engine.Errors));
		Assert.Equal(1, GameData.MissionLockOrNot[0]);
	}

	[Fact]
	public void BearLosesLifeAttacksACellAndDiesWhenTheGoalsAreMet() {
		var r = Level(3, "", "WinningConditions.isAttackBearGame=true", "WinningConditions.isHaveAttackCount=true", "WinningConditions.AttackCount=1", Win[0], Win[1]);
		Assert.True(Open("BearAnimationPanel/Bear/idle"));
		Assert.Equal("1", Text("AttackLeft/Label"));
		GameManager gm = JMFUtils.gm;
		Swap(r, 0); r.Exec("wait 1");
		// After the swap, the bear's attack leaves panel type 4 on some cell.
		Assert.Contains(gm.board.Cast<Board>(), b => b.panel.pnd == gm.panelTypes[4]);
		Assert.Equal(0f, Gum.bearlifes[0].fillAmount);
		r.Exec("wait 3");
		Assert.False(Open("BearAnimationPanel/Bear"));
		r.Exec("wait 25");
		Assert.Equal(1, PlayerPrefs.GetInt("BeatDragonTimes"));
	}

	[Fact]
	public void ShareLogsInThenPostsTheLevelScore() {
		var r = Level(3, "", Win);
		Swap(r, 0); r.Exec("wait 25");
		r.Exec("click ButtonShare");
		Assert.Contains("facebook: logged in as Local Player", Engine.DeviceLog);
		// The first Share only logs in; the second one posts the score.
		r.Exec("click ButtonShare");
		Assert.Contains(Engine.DeviceLog, l => l.Contains("I got " + JMFUtils.gm.score + " points in level 3"));
	}
}
