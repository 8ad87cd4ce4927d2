/// <summary>
/// Relays a tap on a board cell (PanelTracker.OnMouseUpAsButton) to the level's GameManager.
/// </summary>
public static class JMFRelay {
	public static void onPanelClick(int x, int y) {
		if (JMFUtils.gm != null)
			JMFUtils.gm.onPanelClick(x, y);
	}
}
