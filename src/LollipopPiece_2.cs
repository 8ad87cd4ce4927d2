/// <summary>
/// A cracked lollipop: the next blast takes it off the board, scores it and counts down lollipopNeed
/// (goal type 7).
/// </summary>
public class LollipopPiece_2 : PieceDefinition {
	public override bool splashDamage(Board board) {
		WinningConditions wc = JMFUtils.wc;
		if (wc.lollipopNeed > 0) {
			wc.lollipopNeed--;
			if (wc.isLollipopGame) {
				gm.gum.typeCurrentCount++;
				gm.PieceFlyup(7, board.position);
			}
		}
		gm.score += scorePerCube;
		gm.playPieceEffect(board.arrayRef[0], board.arrayRef[1]);
		board.piece.removePiece();
		return true;
	}
}
