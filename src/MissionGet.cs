/*
 * Lets the player claim one mission's reward. Each button is bound to a mission index and pays a
 * fixed coin amount plus an item, records the claim, then swaps itself for a check mark. At start,
 * a mission already marked claimed shows only the mark.
 */
using UnityEngine;

public class MissionGet : MonoBehaviour {
	public	int MissionNum;
	public GameObject DuiGou;
	// Use this for initialization
	void Start () {
		// GetMissionReward must be filled before Start runs; an entry of 1 means the reward was
		// already claimed.
		if (GameData.GetMissionReward [MissionNum] == 1) {
			gameObject.SetActive (false);
				DuiGou.SetActive (true);	
		}
	}
	
	public void GetReward(){
		// Rewards by index are: 0 gives 1000 coins and one addPropertyNumOne item; 2 and 4 give
		// 1500 coins and one addPropertyNumNine item; 5 gives 2000 coins and two addPropertyNumRef
		// items. An index outside 0 to 6 pays nothing but still hides the button.
		if (MissionNum == 0) {
				Singleton<GameDataManager>.Instance.addConin_Count (1000);
				Singleton<GameDataManager>.Instance.addPropertyNumOne (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 1) {
				Singleton<GameDataManager>.Instance.addConin_Count (1000);
				Singleton<GameDataManager>.Instance.addPropertyNumRef (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 2) {
				Singleton<GameDataManager>.Instance.addConin_Count (1500);
				Singleton<GameDataManager>.Instance.addPropertyNumNine (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 3) {
				Singleton<GameDataManager>.Instance.addConin_Count (2000);
				Singleton<GameDataManager>.Instance.addPropertyNumH (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 4) {
				Singleton<GameDataManager>.Instance.addConin_Count (1500);
				Singleton<GameDataManager>.Instance.addPropertyNumNine (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 5) {
				Singleton<GameDataManager>.Instance.addConin_Count (2000);
				Singleton<GameDataManager>.Instance.addPropertyNumRef (2);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
		} else if (MissionNum == 6) {
				Singleton<GameDataManager>.Instance.addConin_Count (2500);
				Singleton<GameDataManager>.Instance.addPropertyNumV (1);
				Singleton<GameDataManager>.Instance.GetMission (MissionNum);
			}

				gameObject.SetActive(false);
				DuiGou.SetActive(true);	
	}
}
