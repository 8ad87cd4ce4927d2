/// <summary>
/// A shade under the pieces: each match on it takes one point of strength; a shade cleared counts down the
/// level's shade goal (shadesRequiredNeed, goal type 4).
/// </summary>
public class ShadedPanel : PanelDefinition {
	public override void onPanelDestroy(BoardPanel bp) {
		WinningConditions wc = JMFUtils.wc;
		if (wc.shadesRequiredNeed <= 0)
			return;
		wc.shadesRequiredNeed--;
		if (wc.isClearShadedGame) {
			JMFUtils.gm.gum.typeCurrentCount++;
			JMFUtils.gm.PieceFlyup(4, bp.defaultPanel.transform.position);
		}
	}
}
