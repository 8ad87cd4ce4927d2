/// <summary>
/// A hole in the board: holds no piece and takes no booster, but falling pieces pass through it.
/// </summary>
public class EmptyPanel : PanelDefinition {
	public override bool isFillable(BoardPanel bp) { return false; }
	public override bool isMatchable(BoardPanel bp) { return false; }
	public override bool isSwitchable(BoardPanel bp) { return false; }
	public override bool isDestructible(BoardPanel bp) { return false; }
	public override bool isStealable(BoardPanel bp) { return false; }
	public override bool gotHit(BoardPanel bp) { return false; }
}
