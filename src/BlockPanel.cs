/// <summary>
/// A solid block: holds no piece, stops falling pieces and cannot be broken.
/// </summary>
public class BlockPanel : PanelDefinition {
	public override bool allowsGravity(BoardPanel bp) { return false; }
	public override bool isFillable(BoardPanel bp) { return false; }
	public override bool isMatchable(BoardPanel bp) { return false; }
	public override bool isSwitchable(BoardPanel bp) { return false; }
	public override bool isDestructible(BoardPanel bp) { return false; }
	public override bool isStealable(BoardPanel bp) { return false; }
	public override bool isSolid(BoardPanel bp) { return true; }
	public override bool gotHit(BoardPanel bp) { return false; }
}
