/*
 * Holds static pet state shared across scenes: the clicked and shown pet IDs, per-pet level, cost,
 * unlock and first-use lists, and fixed skill value tables. CurrentPageStay records the open menu
 * panel for MainButton's Escape handling, and exit_game records whether the exit dialog is up.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetGameData
{

		public const string RewardPet_Lv10 = "RewardPet_Lv10";
		public const string RewardPet_Lv50 = "RewardPet_Lv50";
		public static bool exit_game = false;
		/// <summary>
		/// A value of -1 means no pet has been chosen. MainButton passes it to the room and
		/// PetChoice indexes its Pets array with it, so it must be set to a valid index first.
		/// </summary>
		public static int current_click_pet_ID = -1;
		public static int current_show_pet_id = 0;
		public static int current_show_pet_skill = 1;

		public static List<int> AllPetsLv;
		public static List<int> PetUpdateLvNeedCoin;
		/// <summary>
		/// An entry of 1 marks an unlocked pet, and PetDataManager then hides that pet's lock icon.
		/// </summary>
		public static List<int> PetUnlockOrNot;
		public static List<int> FirstTakePet;
	//宠物技能的时间

		public static List<int> Pet1Skill = new List<int> { 30, 32, 34, 36, 39, 41, 43, 45, 47, 50 };
		/// <summary>
		/// Each skill table holds ten values. Some grow (Pet4Skill goes from 200 to 300) and others
		/// shrink (this one goes from 40 to 30). Several stay flat for the first five entries
		/// before changing, as in Pet5Skill_2.
		/// </summary>
		public static List<int> Pet2Skill = new List<int> { 40, 39, 38, 37, 36, 35, 34, 33, 32, 30 };
		public static List<int> Pet4Skill = new List<int> { 200, 210, 220,230,245,255,265,275,285,300};
		public static List<int> Pet5Skill_1 = new List<int> { 150, 170, 190, 210, 240, 260, 280, 300, 320, 350 };
		public static List<int> Pet5Skill_2 = new List<int> { 150, 150, 150, 150, 150, 145, 140, 135, 130, 125 };
		public static List<int> Pet6Skill_1 = new List<int> { 50, 51, 52, 53, 54, 55, 56, 57, 58, 60 };
		public static List<int> Pet6Skill_2 = new List<int> { 40, 40, 40, 40, 40, 42, 44, 46, 48, 50 };
		public static List<int> Pet7Skill_1 = new List<int> { 40, 39, 38, 37, 36, 35, 34, 33, 32, 30 };
		public static List<int> Pet7Skill_2 = new List<int> { 200, 200, 200, 200, 200, 220, 240, 260, 280, 300 };
		public static List<int> Pet8Skill_1 = new List<int> { 30, 32, 34, 36, 39, 41, 43, 45, 47, 50 };
		public static List<int> Pet8Skill_2 = new List<int> { 150, 150, 150, 150, 150, 145, 140, 135, 130, 125 };
		public static List<int> Pet9Skill_1 = new List<int> { 30, 32, 34, 36, 39, 41, 43, 45, 47, 50 };
		public static List<int> Pet9Skill_2 = new List<int> { 40, 40, 40, 40, 40, 38, 36, 34, 32, 30 };
		public static List<int> Pet10Skill_1 = new List<int> { 40, 38, 36, 34, 32, 30, 28, 26, 24, 20 };
		public static List<int> Pet10Skill_2 = new List<int> { 200, 200, 200, 200, 200, 210, 220, 230, 240, 250 };
		public static List<int> Pet10Skill_3 = new List<int> { 50, 50, 50, 50, 50, 50, 50, 50, 60, 70 };
		public static List<int> Pet11Skill_1 = new List<int> { 150, 140, 130, 120, 110, 100, 90, 80, 70, 60 };
		public static List<int> Pet11Skill_2 = new List<int> { 50, 50, 50, 50, 50, 50, 55, 60, 65, 70 };
		public static List<int> Pet11Skill_3 = new List<int> { 350, 350, 350, 350, 350, 350, 350, 350, 360, 370 };

		//抽取随机宠物ID
		public static int BuyRandomPetId = 0;

		//记录当前界面
		public static int CurrentPageStay = 0;

}
