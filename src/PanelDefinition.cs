using UnityEngine;

/// <summary>
/// Rules of one panel kind. The base answers as an ordinary cell: it holds, matches, switches and drops
/// pieces; a hit takes one point of strength while it has any; a splash does nothing.
/// Mirrors SubPanelDefinition, with the cell's BoardPanel passed to every query.
/// </summary>
public class PanelDefinition : MonoBehaviour {
	public bool hasNoSkin;
	/// <summary>Placeholder per strength: skin[strength - 1], the last one for higher strengths.</summary>
	public GameObject[] skin = new GameObject[0];

	/// <summary>A match or power on this cell; true when the panel took the hit. A kind that holds no piece
	/// takes it as a blast.</summary>
	public virtual bool gotHit(BoardPanel bp) {
		if (!isFillable(bp))
			return splashDamage(bp);
		if (bp.durability < 1)
			return false;
		playAudioVisuals(bp);
		bp.durability--;
		return true;
	}
	/// <summary>A blast beside this cell.</summary>
	public virtual bool splashDamage(BoardPanel bp) {
		return false;
	}
	/// <summary>A blast from the piece on bd; the base ignores the piece.</summary>
	public virtual bool splashDamage(BoardPanel bp, Board bd) {
		return splashDamage(bp);
	}
	public virtual bool allowsGravity(BoardPanel bp) { return true; }
	public virtual bool isMatchable(BoardPanel bp) { return true; }
	public virtual bool isSwitchable(BoardPanel bp) { return true; }
	public virtual bool isDestructible(BoardPanel bp) { return true; }
	public virtual bool isStealable(BoardPanel bp) { return true; }
	public virtual bool isFillable(BoardPanel bp) { return true; }
	public virtual bool isSolid(BoardPanel bp) { return false; }
	public virtual void onGameStart(Board board) {}
	public virtual void onPanelCreate(BoardPanel bp) {}
	public virtual void onPanelDestroy(BoardPanel bp) {}
	public virtual void onPlayerMove(BoardPanel bp) {}
	public virtual void playAudioVisuals(BoardPanel bp) {}
}
