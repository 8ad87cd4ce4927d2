/// <summary>
/// A flower pot (panelTypes[13]): a solid cell that cannot be broken; it joins flowerpotList, and after each
/// move WinningConditions.FlowerGroupUp grows FlowerPanels up the column above it.
/// </summary>
public class FlowerPotPanel : PanelDefinition {
	public override void onPanelCreate(BoardPanel bp) {
		WinningConditions wc = JMFUtils.wc;
		if (!wc.flowerpotList.Contains(bp))
			wc.flowerpotList.Add(bp);
	}
	public override bool gotHit(BoardPanel bp) { return false; }
	public override bool allowsGravity(BoardPanel bp) { return false; }
	public override bool isMatchable(BoardPanel bp) { return false; }
	public override bool isSwitchable(BoardPanel bp) { return false; }
	public override bool isDestructible(BoardPanel bp) { return false; }
	public override bool isStealable(BoardPanel bp) { return false; }
	public override bool isFillable(BoardPanel bp) { return false; }
	public override bool isSolid(BoardPanel bp) { return true; }
}
