using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rules of one piece kind, a component on the level's piece manager. The base behaves as an ordinary
/// coloured piece: it never spawns by chance (the core falls back to pieceTypes[0]), takes a colour below
/// NumOfActiveType, joins lines of its colour, has no power, and counts for a colour goal when destroyed.
/// </summary>
public class PieceDefinition : MonoBehaviour {
	/// <summary>Placeholder per colour (slotNum); kinds with one look have one.</summary>
	public GameObject[] skin = new GameObject[0];
	public int scorePerCube = 20;
	public bool isSpecial;
	public bool isDestructible = true;
	/// <summary>Left on the board when the end of a won level pops the remaining specials.</summary>
	public bool ignorePopSpecial;
	/// <summary>Joins lines with pieces of the same colour (slotNum).</summary>
	public bool isMatchable = true;

	public GameManager gm {
		get { return JMFUtils.gm; }
	}

	/// <summary>This kind (or another) when a new piece at x,y should be of it, else null.</summary>
	public virtual PieceDefinition chanceToSpawnThis(int x, int y) {
		return null;
	}
	public virtual int skinToUseDuringSpawn(int x, int y) {
		return Random.Range(0, gm.NumOfActiveType);
	}
	public virtual void onPieceCreated(GamePiece gp) {}
	public virtual void onPieceDestroyed(GamePiece gp) {}
	/// <summary>Destroyed by a match or a power; waittime is the delay before its effect.</summary>
	public virtual void onPieceDestroyed(GamePiece gp, float waittime) {
		if (isMatchable && JMFUtils.wc.isGetTypesGame && gm.slotList.Contains(gp.slotNum))
			gm.PieceFlyup(1, gp.thisPiece.transform.position, gp.slotNum, waittime);
		onPieceDestroyed(gp);
	}
	public virtual void onPlayerMove(Board board) {}
	/// <summary>Fires the piece's power when it is destroyed; powers add cells through gm.destroyCells.</summary>
	public virtual bool performPower(int[] arrayRef) {
		return false;
	}
	public virtual bool powerMatched(int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd) {
		return false;
	}
	/// <summary>A swap of this piece (at posA) with otherGp (at posB): true when it sets off a power;
	/// with execute false it only tells.</summary>
	public virtual bool powerMatched(int[] posA, int[] posB, bool execute, GamePiece thisGp, GamePiece otherGp) {
		return powerMatched(posA[0], posA[1], posB[0], posB[1], execute, thisGp.pd, otherGp.pd);
	}
	/// <summary>The lines through xPos,yPos of pieces that match this one; the base takes three or more in a row
	/// or column as a match and hands them to the core.</summary>
	public virtual bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR) {
		bool x = linkedCubesX.Count >= 3, y = linkedCubesY.Count >= 3;
		if (x)
			gm.addMatch(linkedCubesX);
		if (y)
			gm.addMatch(linkedCubesY);
		return x || y;
	}
	/// <summary>A blast beside or on the piece (boosters on pieces that are not destroyed).</summary>
	public virtual bool splashDamage(Board board) {
		return false;
	}
	/// <summary>Checks x,y with this kind's match rules; a match is cleared when the board is next still.</summary>
	public void checkPattern(int x, int y) {
		List<Board> none = new List<Board>();
		if (matchConditions(x, y, gm.linkedCubes(x, y, 1, 0), gm.linkedCubes(x, y, 0, 1), none, none))
			gm.notifyBoardHasChanged();
	}
}
