/*
 * Holds static state shared by the scene scripts for the whole run. It covers audio flags copied
 * from save data, per-mission lists indexed 0 to 6, friend ID, name and score arrays, and flags
 * such as show_room and rewardPanel that carry a choice across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameData
{
	public const string appid = "YOUR_FACEBOOK_APP_ID";
	public static bool Music_state;
	public static bool Sound_state;
	public static List<int> GetMissionReward;
	public static List<int> MissionLockOrNot;
	/// <summary>
	/// One entry per mission, 0 to 6. MissisonManager sets an entry to 1 once the mission's day has
	/// been reached.
	/// </summary>
	public static List<int> MissionStartOrNot = new List<int> { 0, 0, 0, 0, 0, 0, 0 };
	
	/// <summary>
	/// MissisonManager shows an unlocked mission's reward button only when the current level is
	/// strictly greater than this entry, so mission 0 needs level 11 or more.
	/// </summary>
	public static List<int> MissionLockNeedLevel = new List<int>{ 10, 20, 30, 39, 47, 54, 59 };
	/// <summary>
	/// BuyMission deducts this price to unlock mission i; for example, mission 3 costs 1200 coins.
	/// </summary>
	public static List<int> UnlockMissionCoin = new List<int>{ 1000, 1000, 1000, 1200, 1400, 1400, 2000 };
	
	public static bool rewardPanel = false;
	public static bool show_room = false;
	public static int current_lv = 0;
	public static int current_exit_animation = 0;
	public static int LevelPlayTime=0;
	public static string MyFbId;
	public static string[] friends_id;
	public static string[] friends_name;
	public static int[] friends_score;
	public static string[] friends_name_score_rank;
	public static string[] friends_id_score_rank;

	public static List<string> PetName =
		new List<string> {"Ernest", "Gavin", "Felix", "Ramya","Luther","Posy","Ivan","Orenda","Nissa","Tesia","Hubery"};

	public static List<int> PetAdsShowLevel = 
		new List<int> {17, 19, 28, 31 ,43,47, 48,51,55, 57,61, 64, 65, 75, 77, 78, 81, 87, 91, 99};
	public static bool petAds = false;

	public static List<List<int>> level_infos;
	public static bool hasDrawImage=false;
	public static string googleShareUrl="https://play.google.com/store/apps/details?id=com.altaro.match";

}
