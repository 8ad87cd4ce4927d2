using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Colourless piece made by five in a row. Swapped with a coloured piece it clears every piece of that
/// colour (a line piece or bomb first turns them all into its kind); with another SpecialFive it clears the
/// board. Set off by another power it clears the most common colour.
/// </summary>
public class SpecialFive : PieceDefinition {
	public override bool performPower(int[] arrayRef) {
		gm.specialUsed(12, arrayRef);
		gm.destroyCells(gm.colourCells(gm.commonColour()), -1);
		return true;
	}

	public override bool powerMatched(int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp) {
		PieceDefinition other = otherGp.pd;
		if (!(other is SpecialFive) && !other.isMatchable)
			return false;
		if (!execute)
			return true;
		thisGp.powerUsed = true;
		gm.specialUsed(12, posA);
		List<Board> hit = new List<Board> { thisGp.master };
		if (other is SpecialFive) {
			otherGp.powerUsed = true;
			gm.specialUsed(12, posB);
			hit.AddRange(gm.area(0, 0, Mathf.Max(gm.boardWidth, gm.boardHeight)));
		} else {
			foreach (Board b in gm.colourCells(otherGp.slotNum)) {
				if (other.isSpecial && !b.pd.isSpecial)
					b.reset(other is BombPiece ? other : (Random.Range(0, 2) == 0 ? (PieceDefinition)gm.pieceManager.GetComponent<HorizontalPiece>() : gm.pieceManager.GetComponent<VerticalPiece>()), b.piece.slotNum);
				hit.Add(b);
			}
		}
		gm.destroyCells(hit, -1);
		return true;
	}
}
