/// <summary>
/// Line piece made by four in a row: destroyed, it clears its row; swapped with another line piece or a
/// bomb it makes the combined clear.
/// </summary>
public class HorizontalPiece : PieceDefinition {
	public override bool performPower(int[] arrayRef) {
		gm.specialUsed(10, arrayRef);
		gm.destroyCells(gm.cross(arrayRef[0], arrayRef[1], 0, -1), -1);
		return true;
	}
	public override bool powerMatched(int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp) {
		return gm.comboSpecials(posA, posB, execute, thisGp, otherGp);
	}
}
