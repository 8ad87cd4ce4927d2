/// <summary>
/// Line piece made by four in a column: destroyed, it clears its column; combines as HorizontalPiece.
/// </summary>
public class VerticalPiece : PieceDefinition {
	public override bool performPower(int[] arrayRef) {
		gm.specialUsed(10, arrayRef);
		gm.destroyCells(gm.cross(arrayRef[0], arrayRef[1], -1, 0), -1);
		return true;
	}
	public override bool powerMatched(int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp) {
		return gm.comboSpecials(posA, posB, execute, thisGp, otherGp);
	}
}
