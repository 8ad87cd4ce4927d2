using UnityEngine;

/// <summary>
/// Goal piece of a lollipop level: it falls like a piece but is never matched nor destroyed; a blast beside
/// it or a booster on it cracks it into LollipopPiece_2. Spawns while the level still needs lollipops, at most
/// maxOnScreen at once.
/// </summary>
public class LollipopPiece : PieceDefinition {
	public int maxOnScreen = 2;
	[Range(0, 30)]
	public int chanceToSpawn = 10;

	public override PieceDefinition chanceToSpawnThis(int x, int y) {
		WinningConditions wc = JMFUtils.wc;
		if (!wc.isLollipopGame || chanceToSpawn <= 0)
			return null;
		int onBoard = 0;
		foreach (Board b in gm.allCells())
			if (b.pd is LollipopPiece || b.pd is LollipopPiece_2)
				onBoard++;
		if (onBoard >= maxOnScreen || onBoard >= wc.lollipopNeed)
			return null;
		return Random.Range(0, 100 / chanceToSpawn) == 0 ? this : null;
	}
	public override int skinToUseDuringSpawn(int x, int y) {
		return 0;
	}
	public override bool splashDamage(Board board) {
		board.reset(gm.pieceManager.GetComponent<LollipopPiece_2>(), board.piece.slotNum);
		return true;
	}
}
