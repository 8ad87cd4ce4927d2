/*
 * Three parallel static tables of nine entries each; the same index in every list refers to one
 * reward step.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnowMissionGameData {
	public static List<int> rewardSprite = new List<int>{5,0,1,2,3,4,0,5,1};
	public static List<int> snowNumber = new List<int>{21,40,65,100,150,200,254,290,340};
	public static List<int> spriteNumber = new List<int>{1,800,1,1,1,1,2500,3,3};
}
