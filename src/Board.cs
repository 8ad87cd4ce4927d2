using UnityEngine;

/// <summary>
/// One cell of the board (gm.board[x, y], x to the right, y upward): its panel layers and its piece.
/// </summary>
public class Board {
	public GameManager gm;
	public int[] arrayRef;
	/// <summary>Cell centre relative to the GameManager object.</summary>
	public Vector3 localPos;
	public BoardPanel panel;
	public GamePiece piece;
	/// <summary>True while a piece moves into this cell.</summary>
	public bool isFalling;
	public bool isActive = true;

	public Board(GameManager gm, int x, int y) {
		this.gm = gm;
		arrayRef = new int[] { x, y };
		localPos = new Vector3((x - (gm.boardWidth - 1) / 2f) * gm.size, (y - (gm.boardHeight - 1) / 2f) * gm.size, 0);
	}

	/// <summary>World position of the cell centre.</summary>
	public Vector3 position {
		get { return gm.transform.position + localPos; }
	}
	public bool isFilled {
		get { return piece != null && piece.pd != null; }
	}
	public PieceDefinition pd {
		get { return piece != null ? piece.pd : null; }
	}
	public PanelDefinition pnd {
		get { return panel.pnd; }
	}

	/// <summary>Puts a piece of that kind and colour here, changing the present piece in place.</summary>
	public void reset(PieceDefinition pd, int slotNum) {
		if (piece == null)
			new GamePiece(this, pd, slotNum);
		else
			piece.resetMe(pd, slotNum);
	}
	/// <summary>Turns the piece into a special without destroying it (no score, no power).</summary>
	public void convertToSpecialNoDestroy(PieceDefinition pd, int slotNum) {
		reset(pd, slotNum);
	}
	/// <summary>Destroys the piece as a match would, firing its power.</summary>
	public void forceDestroyBox() {
		gm.destroyCells(new System.Collections.Generic.List<Board> { this }, -1);
	}
	/// <summary>A blast on this cell: its piece and its panel take splash damage.</summary>
	public void SplashDamage() {
		splashFrom(this);
		gm.notifyBoardHasChanged();
	}
	/// <summary>Splash damage from the piece on src (a match or power beside this cell).</summary>
	public void splashFrom(Board src) {
		if (isFilled)
			piece.pd.splashDamage(this);
		panel.hit(src);
	}
}
