/*
 * Sets the badges on the bottom panel and leads back to the loading scene. Start resets the daily
 * spin flag when the stored date differs from today, then refreshes the three badges. The spin
 * badge shows while no spin is recorded today; the snow and cookie badges show their count only
 * when it is nonzero. backLoadingScene plays a click, then after 0.1 s sets GameData.show_room and
 * loads "LoadScene".
 */
using UnityEngine;
using System.Collections;

public class DownPanelManager : MonoBehaviour {
	
	public  GameObject LuckySpinLbl;
	public  GameObject SnowLbl;
	public  GameObject CookieLbl;
	public  AudioPlayer ap;
	private int snowNum;
	private int rewardNum;
	// Use this for initialization
	void Start () {
		// The date is compared as local long-date text, so a new calendar day, or a culture change
		// that alters that text, resets DayIsLucky to 0.
		if (!(PlayerPrefs.GetString("LuckyDay").Equals(System.DateTime.Now.ToLongDateString())))
		{
			PlayerPrefs.SetString("LuckyDay",System.DateTime.Now.ToLongDateString());
			PlayerPrefs.SetInt("DayIsLucky",0);
		}	
		setLuckySpinLblText();
		setSnowLblText();
		setCookieLblText();

	}
	
	public void setLuckySpinLblText() {
		
		if (PlayerPrefs.GetInt("DayIsLucky")==0)
		{
			LuckySpinLbl.gameObject.SetActive(true);
		}else 
		{
			LuckySpinLbl.gameObject.SetActive(false);
		}
		
	}
	
	public void backLoadingScene(){
		ap.button_click.play_withoutGM(ap);
		StartCoroutine("loadBackScene");
	}
	
	private IEnumerator loadBackScene()
	{
		yield return new WaitForSeconds(0.1f);
		GameData.show_room=true;

		Application.LoadLevel("LoadScene");
	}

	public void setSnowLblText() {
		int snowNumberAllCount=SnowMissionGameData.snowNumber.Count;
		int count=0;
		int snowTotalNumber=PlayerPrefs.GetInt("SnowTotalNumber",0);
		// With thresholds 10, 20 and 30, reward index 1 and a total of 25, only 20 is reached
		// before 30 stops the loop, so the badge shows 1.
		int snowRewardNomber=PlayerPrefs.GetInt("SnowRewardNomber",0);
		// Counts snow rewards reached in order from the first unclaimed one and stops at the first
		// threshold not yet reached; a total equal to a threshold reaches it, as in the snow panel.
		for(int i=snowRewardNomber;i<snowNumberAllCount;i++)
		{
			if (snowTotalNumber>=SnowMissionGameData.snowNumber[i]) {
				count++;		
			}else {
				break;
			}
		}
		if (count==0)
		{
			SnowLbl.gameObject.SetActive(false);
		}else 
		{
			SnowLbl.gameObject.SetActive(true);
			SnowLbl.transform.Find("bg").Find("Label").gameObject.GetComponent<UILabel>().text=count.ToString();
		}
	}
	
	public void setCookieLblText() {
		int curLeve=Singleton<GameDataManager>.Instance.getCurrentLevelNum();
		
		int count=0;
		for(int i=0;i<7;i++)
		{
			
			// Only the first seven missions are checked; a mission counts when the level is
			// strictly past its lock level and its reward flag is 0.
			if (curLeve>GameData.MissionLockNeedLevel[i]&&GameData.GetMissionReward[i]==0) {
				count++;		
			}
		}
		if (count==0)
		{
			CookieLbl.gameObject.SetActive(false);
		}else 
		{
			CookieLbl.gameObject.SetActive(true);
			CookieLbl.transform.Find("bg").Find("Label").gameObject.GetComponent<UILabel>().text=count.ToString();
		}
	}
}
