using System.Collections.Generic;

/// <summary>
/// A treasure of a treasure level: spawns while WinningConditions.canSpawnTreasure() allows (and some treasure
/// type is still needed), of the type TreasureTypeSpawn() gives (slotNum); falls like a piece but is never
/// matched or destroyed. WinningConditions takes it at a treasureGoal cell and calls onPieceDestroyed, which
/// counts down spawnTreasuerType for its type (goal type 3).
/// </summary>
public class TreasurePiece : PieceDefinition {
	WinningConditions wc {
		get { return JMFUtils.wc; }
	}

	public override PieceDefinition chanceToSpawnThis(int x, int y) {
		if (wc.spawnTreasuerType == null || gm.gameState != GameState.GameActive)
			return null;
		int left = 0;
		foreach (int n in wc.spawnTreasuerType)
			left += System.Math.Max(0, n);
		return left > wc.treasureList.Count && wc.canSpawnTreasure() ? this : null;
	}
	public override int skinToUseDuringSpawn(int x, int y) {
		return wc.TreasureTypeSpawn();
	}
	public override void onPieceCreated(GamePiece gp) {
		if (!wc.treasureList.Contains(gp))
			wc.treasureList.Add(gp);
	}
	/// <summary>Brought to a goal cell.</summary>
	public override void onPieceDestroyed(GamePiece gp) {
		wc.treasureList.Remove(gp);
		if (gp.slotNum < 0 || gp.slotNum >= wc.spawnTreasuerType.Length || wc.spawnTreasuerType[gp.slotNum] <= 0)
			return;
		wc.spawnTreasuerType[gp.slotNum]--;
		gm.gum.typeCurrentCount++;
		gm.PieceFlyup(3, gp.thisPiece.transform.position, gp.slotNum);
	}
	public override bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR) {
		return false;
	}
}
