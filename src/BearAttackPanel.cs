/// <summary>
/// What the bear's attack leaves on a cell (panelTypes[4], strength 3): the piece stays under it and can still
/// be matched but not swapped, and it does not fall; each match on it or blast beside it takes one point, and at 0 it is gone.
/// </summary>
public class BearAttackPanel : PanelDefinition {
	public override bool splashDamage(BoardPanel bp) {
		return gotHit(bp);
	}
	public override bool isSwitchable(BoardPanel bp) { return false; }
	public override bool allowsGravity(BoardPanel bp) { return false; }
	public override bool isStealable(BoardPanel bp) { return false; }
}
