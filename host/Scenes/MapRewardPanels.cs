// The map's reward panels (daily reward, lucky wheel, missions, snow, gift, pet ads, video coins, friends ranking),
// added to the "map" scene by the reward-panels helper. MapScene already holds under uiRoot: PanelManager and the
// AudioPlayer on uiRoot, "PanelDailyReward" (empty, inactive; PanelManager.panelDailyReward), "DownPanel"
// (DownPanelManager), "Map" (MapMoveEvent), "PanelPlay", "PanelShop", "ShieldPanel/ShieldLayer", "PanelPlay/bg/FaceBookBar/FRank".
using UnityEngine;

public static class MapRewardPanels {
	public static void Build(GameObject uiRoot) {}
}
