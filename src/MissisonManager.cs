/*
 * Shows seven missions that open with elapsed time since the launch moment saved under
 * MissionData, one per full 24 hours. MissionDataInit sets the GameData start and unlock flags
 * from the elapsed days. Each slot then shows either its locked card (MissionList) or its reward
 * card (CookieList), whose reward button appears once the player's level passes
 * MissionLockNeedLevel. BuyMission spends coins to unlock a mission, or opens the shop when the
 * player cannot afford it.
 */
using UnityEngine;

public class MissisonManager : MonoBehaviour
{
		public GameObject ShopPanel;
		public GameObject[] MissionList;
		public GameObject[] CookieList;
		int UnlockNum = 7;
		int secondsPerDay = 60 * 60 * 24;//一天时间
		// Use this for initialization
		void Start ()
		{
				MissionDataInit ();	
		}
	
		public void MissionDataInit ()
		{
		
				// Ticks are 100 ns each, so dividing by 10^7 gives seconds; 172800 s divided by
				// 86400 makes Day_num 2. With no time saved yet, today is day 0.
				long second = (System.DateTime.Now.Ticks - long.Parse (PlayerPrefs.GetString ("MissionData", System.DateTime.Now.Ticks.ToString ()))) / 10000000;
				int Day_num = int.Parse (second.ToString ()) / secondsPerDay;
				Debug.Log ("===================="+Day_num);
				
				// Marks every mission up to today as started and unlocks today's one. For example,
				// Day_num 2 starts missions 0 to 2 and unlocks mission 2. From day 7 on, only
				// starts are marked, up to index 6. A negative Day_num (clock set back) skips the
				// loop.
				for (int i = 0; i <= Day_num; i++) {
						if (i < 7) {
								GameData.MissionStartOrNot [i] = 1;
						}
						if (i == Day_num && Day_num < 7) {
								GameData.MissionLockOrNot [i] = 1;							
						}
								
				}
		
				
				for (int i = 0; i < 7; i++) {
						// The level is read on each pass but does not change during the loop.
						int current_level_num = Singleton<GameDataManager>.Instance.getCurrentLevelNum ();

						// For an unlocked mission, the locked card hides. Above the required
						// level, the reward button shows and the level label moves up; otherwise
						// the timer shows and the label sits lower.
						if (GameData.MissionLockOrNot [i] == 1) {
								MissionList [i].SetActive (false);
								if (current_level_num > GameData.MissionLockNeedLevel [i]) {
										CookieList [i].transform.Find ("time").gameObject.SetActive(false);						
										CookieList [i].transform.Find ("ButtonReward").gameObject.SetActive(true);
								CookieList [i].transform.Find ("level").transform.localPosition=new Vector3(-29,18,0);
								} else {
									CookieList [i].transform.Find ("time").gameObject.SetActive(true);						
									CookieList [i].transform.Find ("ButtonReward").gameObject.SetActive(false);
									
							CookieList [i].transform.Find ("level").transform.localPosition=new Vector3(-29,-18,0);
						}
				} else {
								
								MissionList [i].SetActive (true);
								// A locked mission whose day has passed shows the "daoju 1" icon.
								// One not yet started shows "daoju 2" and hides the reward card's
								// timer and button.
								if (GameData.MissionStartOrNot [i] == 1) {
										MissionList [i].transform.Find ("daoju 1").gameObject.SetActive (true);
										MissionList [i].transform.Find ("daoju 2").gameObject.SetActive (false);
										
								} else {
										MissionList [i].transform.Find ("daoju 1").gameObject.SetActive (false);
										MissionList [i].transform.Find ("daoju 2").gameObject.SetActive (true);
								CookieList [i].transform.Find ("time").gameObject.SetActive(false);						
								CookieList [i].transform.Find ("ButtonReward").gameObject.SetActive(false);
								CookieList [i].transform.Find ("level").transform.localPosition=new Vector3(-29,-18,0);
			}
				}
				}
		
		}
   
		
   
		public void BuyMission (string Mission_Num_str)
		{
				// The index arrives as text and must parse to a number from 0 to 6.
				int Mission_Num = int.Parse (Mission_Num_str);
				// Reads Commondata.coin_count directly. If coins are below the price, this panel
				// closes and the shop opens instead.
				if (Commondata.coin_count >= GameData.UnlockMissionCoin [Mission_Num]) {
						MissionList [Mission_Num].SetActive (false);
						// The negative amount deducts the price, for example 1200 for mission 3.
						// The card is then left in the timer state.
						Singleton<GameDataManager>.Instance.addConin_Count (-GameData.UnlockMissionCoin [Mission_Num]);
						Singleton<GameDataManager>.Instance.UnlockMission (Mission_Num, 1);
						CookieList [Mission_Num].transform.Find ("time").gameObject.SetActive(true);						
						CookieList [Mission_Num].transform.Find ("ButtonReward").gameObject.SetActive(false);
						CookieList [Mission_Num].transform.Find ("level").transform.localPosition=new Vector3(-29,-18,0);
				} else {
						//跳出商店界面
						this.gameObject.SetActive (false);
						ShopPanel.SetActive (true);
				}
		}
}
