/// <summary>
/// Bomb made by an L or T of five: destroyed, it clears the cells around it (radius cells); with a line
/// piece it clears three rows and three columns, with a bomb a 5 x 5 square.
/// </summary>
public class BombPiece : PieceDefinition {
	public int radius = 1;

	public override bool performPower(int[] arrayRef) {
		gm.specialUsed(11, arrayRef);
		gm.destroyCells(gm.area(arrayRef[0], arrayRef[1], radius), -1);
		return true;
	}
	public override bool powerMatched(int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp) {
		return gm.comboSpecials(posA, posB, execute, thisGp, otherGp);
	}
}
