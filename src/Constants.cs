/*
 * Integer constants for the coin cost of buying moves and for the coins given per star; all the
 * star rewards are zero.
 */
using UnityEngine;

public class Constants {
	public const int buy_movetime_need_coin = 1800;
	public const int one_star_get_coin = 0;
	public const int two_star_get_coin = 0;
	public const int three_star_get_coin = 0;
}
