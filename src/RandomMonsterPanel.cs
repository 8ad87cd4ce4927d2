/// <summary>
/// A monster on a cell (panelTypes[15]): holds no piece, takes one point of strength from each blast beside
/// it. It joins randomMosnsterList with a count of moves to wait (randomMonsterMove, kept parallel); when that
/// is spent WinningConditions.RaomdMonsterMove moves it onto a neighbouring piece, leaving a plain cell. When
/// broken it counts down randomMonsterNeed (goal type 2).
/// </summary>
public class RandomMonsterPanel : PanelDefinition {
	/// <summary>Player moves a monster waits on a cell before moving on.</summary>
	public int movesToWait = 1;

	WinningConditions wc {
		get { return JMFUtils.wc; }
	}

	public override void onPanelCreate(BoardPanel bp) {
		wc.randomMosnsterList.Add(bp);
		wc.randomMonsterMove.Add(movesToWait);
	}
	public override void onPanelDestroy(BoardPanel bp) {
		int i = wc.randomMosnsterList.IndexOf(bp);
		if (i >= 0) {
			wc.randomMosnsterList.RemoveAt(i);
			wc.randomMonsterMove.RemoveAt(i);
		}
		forgetMoved();
		if (wc.randomMonsterNeed > 0)
			wc.randomMonsterNeed--;
		if (wc.isRandomMonsterGame) {
			JMFUtils.gm.gum.typeCurrentCount++;
			JMFUtils.gm.PieceFlyup(2, bp.defaultPanel.transform.position);
		}
	}
	public override void onPlayerMove(BoardPanel bp) {
		forgetMoved();
	}
	/// <summary>Drops the cells a monster has moved away from (now another kind) from both lists; not while
	/// RaomdMonsterMove walks them by index.</summary>
	void forgetMoved() {
		for (int i = wc.randomMosnsterList.Count - 1; i >= 0; i--)
			if (!(wc.randomMosnsterList[i].pnd is RandomMonsterPanel)) {
				wc.randomMosnsterList.RemoveAt(i);
				wc.randomMonsterMove.RemoveAt(i);
			}
	}
	public override bool gotHit(BoardPanel bp) {
		return splashDamage(bp);
	}
	public override bool splashDamage(BoardPanel bp) {
		bp.durability--;
		playAudioVisuals(bp);
		return true;
	}
	public override bool allowsGravity(BoardPanel bp) { return false; }
	public override bool isMatchable(BoardPanel bp) { return false; }
	public override bool isSwitchable(BoardPanel bp) { return false; }
	public override bool isDestructible(BoardPanel bp) { return false; }
	public override bool isStealable(BoardPanel bp) { return false; }
	public override bool isFillable(BoardPanel bp) { return false; }
	public override bool isSolid(BoardPanel bp) { return true; }
}
