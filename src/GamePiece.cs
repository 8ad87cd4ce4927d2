using UnityEngine;

/// <summary>
/// A piece on the board: its kind (pd), colour (slotNum), placeholder object (thisPiece) and the cell it is in
/// (master). It moves with the falls and swaps; pd becomes null once it is off the board.
/// </summary>
public class GamePiece {
	public PieceDefinition pd;
	public int slotNum;
	public GameObject thisPiece;
	public Board master;
	/// <summary>Set once the piece's power has been used (fired or spent in a combination).</summary>
	public bool powerUsed;

	Vector3 from, to;
	float moveTime, moveDuration;

	public GamePiece(Board master, PieceDefinition pd, int slotNum) {
		this.master = master;
		master.piece = this;
		resetMe(pd, slotNum);
	}

	/// <summary>Turns the piece into another kind and colour in place (a new look, then onPieceCreated).</summary>
	public void resetMe(PieceDefinition pd, int slotNum) {
		Vector3 at = thisPiece != null ? thisPiece.transform.localPosition : master.localPos;
		if (thisPiece != null)
			Object.Destroy(thisPiece);
		this.pd = pd;
		this.slotNum = slotNum;
		powerUsed = false;
		thisPiece = pd.skin.Length > 0 ? Object.Instantiate(pd.skin[System.Math.Min(System.Math.Max(slotNum, 0), pd.skin.Length - 1)]) : new GameObject(pd.GetType().Name);
		thisPiece.transform.parent = master.gm.transform;
		thisPiece.transform.localPosition = at;
		JMFUtils.autoScaleRatio(thisPiece, 0.9f);
		pd.onPieceCreated(this);
		master.gm.notifyBoardHasChanged();
	}

	/// <summary>Takes the piece off the board without scoring it.</summary>
	public void removePiece() {
		if (thisPiece != null)
			Object.Destroy(thisPiece);
		thisPiece = null;
		if (master.piece == this) {
			master.piece = null;
			master.isFalling = false;
		}
		pd = null;
		master.gm.notifyBoardHasChanged();
	}

	/// <summary>Starts a move of the look from where it is to local point target over duration seconds.</summary>
	public void moveTo(Vector3 target, float duration) {
		from = thisPiece.transform.localPosition;
		to = target;
		moveTime = 0;
		moveDuration = duration;
	}

	/// <summary>Advances the move by dt; true when it is over (the cell then stops falling).</summary>
	public bool step(float dt) {
		if (pd == null || thisPiece == null)
			return true;
		moveTime += dt;
		float t = moveDuration > 0 ? System.Math.Min(1f, moveTime / moveDuration) : 1f;
		thisPiece.transform.localPosition = from + (to - from) * t;
		if (t < 1f)
			return false;
		master.isFalling = false;
		return true;
	}
}
