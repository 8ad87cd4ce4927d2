/*
 * Shared constants: the life cap, the seconds needed to refill one heart, and the coin price of a
 * full refill.
 */
using UnityEngine;

public class ConfigData {
	public const string level_name="MathThree_Level_Name";

	public const int maxLife=5;
	public const int every_heart_need_time=600;

	public const int buyHeartCoin=3000;
}
