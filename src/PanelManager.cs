/*
 * Map-scene controller. Start sets up the ad SDK and, when a saved session exists, Facebook. It
 * then loads the global and daily-reward records and opens the rate and daily-reward panels by the
 * rules below. Finally, if the player is returning to the play panel, it reopens that panel after
 * a second when hearts remain, or opens the heart panel when none do. The other public methods
 * show and hide panels with sounds.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;
public class PanelManager : MonoBehaviour
{
	
	public GameObject panelShow;
	
	public AudioPlayer audioPlayer;
	
	public GameObject heartPanel,shieldLayer;
	
	public GameObject ratePanel;
	public GameObject panelDailyReward;

	private GDEdailyreward_default_dailyData rewardData;
	private GDEglobal_dataData data;
	
	private LevelScneShopManager levelScneScript;
	public GameObject shopPanel;

	public UILabel topSnowNumber;
	
	
	void OnApplicationPause (bool pause_state)
	{
		// Pausing the app sets timeScale to 0, which also stops map dragging in MapMoveEvent.
		if (pause_state) {
			Time.timeScale = 0;
		}else if(!pause_state){
			Time.timeScale = 1;
		}
			
	}
	
	void Start(){
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial();
		
		// A nonzero haveSession pref starts Facebook and polls for login; without it, Facebook is
		// left untouched.
		if (PlayerPrefs.GetInt("haveSession") != 0) {
			if(FB.IsLoggedIn == false){
				FacebookMainWrapper.instance.initFacebook();
			}
			
			StartCoroutine("GetFbInfo");
		}
		levelScneScript = shopPanel.GetComponent<LevelScneShopManager> ();

		if (!GDEDataManager.Init ("12Animal_data")) {
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			return;
		}

		if (!GDEDataManager.DataDictionary.TryGetCustom (GDEItemKeys.global_data_global_item, out data)) {
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		if (!GDEDataManager.DataDictionary.TryGetCustom (GDEItemKeys.dailyreward_default_daily_rewardData, out rewardData)) {
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		// The rate panel appears when level_num + 1 is a multiple of 5 (level_num 4, 9, 14, and so
		// on) until the game is rated.
		if ((data.level_num + 1) % 5 == 0 && !data.isRated) {
			OpenRatePanel();
		}
		
		if (GameData.rewardPanel) {
			// days 0 means no claim has been made yet. days 7 means a full week is done, so the
			// claim flags are cleared and the week starts again.
			if (rewardData.days == 0) {
				panelDailyReward.SetActive (true);
			} else if (rewardData.days == 7) {
				rewardData.days = 0;
				for (int i=0; i<7; i++) {
					rewardData.isReward [i] = false;
				}
				rewardData.Set_isReward ();
				panelDailyReward.SetActive (true);
			} else {
				// A claim exactly one day after the last one in the same year continues the
				// streak, and a second visit on the same day keeps the panel hidden. Any other gap
				// resets the streak, including 31 December followed by 1 January, because the
				// years differ.
				if (System.DateTime.Today.Year == rewardData.year && System.DateTime.Today.DayOfYear - rewardData.day == 1) {
					panelDailyReward.SetActive (true);
				} else if (System.DateTime.Today.Year== rewardData.year && System.DateTime.Today.DayOfYear == rewardData.day) {
					panelDailyReward.SetActive (false);
				} else {
					rewardData.days = 0;
					for (int i=0; i<7; i++) {
						rewardData.isReward [i] = false;
					}
					rewardData.Set_isReward ();
					rewardData.day = 0;
					rewardData.year = 0;
					panelDailyReward.SetActive (true);
				}
			}
		}


		topSnowNumber.text = PlayerPrefs.GetInt ("SnowTotalNumber", 0).ToString ();

		// Commondata.isGotoPlayPanel is cleared by PanelPlay.CLoseLayer; while it stays set, each
		// load of this scene reopens the play panel.
		if (Commondata.isGotoPlayPanel && Singleton<GameDataManager>.Instance.getHeartNum() > 0) {
						StartCoroutine (RestartGameLoadedLevel ());
		} else if (Commondata.isGotoPlayPanel && Singleton<GameDataManager>.Instance.getHeartNum() <= 0) {
						OpenHeartPanel ();
		}
	}
	
	IEnumerator GetFbInfo(){
		while(true){
			// Polls every 2 s until login completes, requests profile, id, friend pictures and
			// scores once, then stops.
			yield return new WaitForSeconds(2f);	
			
			if(FB.IsLoggedIn == true){	
				FacebookMainWrapper.instance.getMyProfilePicture();
				FacebookMainWrapper.instance.getMyId();
				FacebookMainWrapper.instance.getFriendsProfilePics();
				FacebookMainWrapper.instance.getAllAppScore("YOUR_FACEBOOK_APP_ID");	
				break;
			}
		}
	}
	
	
	IEnumerator RestartGameLoadedLevel(){
		yield return new WaitForSeconds(1f);
		// Requires an object named "UI Root" with a child named PanelPlay that holds the PanelPlay
		// script.
		GameObject uiRoot = GameObject.Find("UI Root");
		GameObject planplay= uiRoot.transform.Find("PanelPlay").gameObject;
		PanelPlay panelScript = planplay.GetComponent<PanelPlay>();
		panelScript.setPanelLevelNum();
		panelScript.PlayMoveIn();
	}

	void playButtonClickEffect(){
		audioPlayer.button_click.play_withoutGM(audioPlayer);
	}

	public void openPanelShow(){
		playButtonClickEffect ();
		panelShow.SetActive (true);
	}

	public void closePanelShow(){
		playButtonClickEffect ();
		panelShow.SetActive (false);
	}

	public void OpenHeartPanel(){
		// The heart panel opens only when hearts are below the maximum; otherwise the call does
		// nothing.
		if(Singleton<GameDataManager>.Instance.getHeartNum()<ConfigData.maxLife){
			heartPanel.SetActive(true);
			shieldLayer.SetActive(true);
		}
	}
	
	public void CloseHeartPanel(){
		shieldLayer.SetActive(false);
		heartPanel.SetActive(false);
	}
	
	public void OpenShopPanel(){
		shopPanel.SetActive(true);
	}
	
	public void OpenRatePanel(){
		// Toggles the rate panel, using a different sound for opening and closing.
		if(!ratePanel.activeSelf){
			audioPlayer.panel_up.play_withoutGM(audioPlayer);
			ratePanel.SetActive(true);
		}else{
			audioPlayer.button_click.play_withoutGM(audioPlayer);
			ratePanel.SetActive(false);
		}
	}
	
	public void StartRate(){
		Application.OpenURL ("market://details?id=com.altaro.match");
		// Setting isRated stops the Start check from opening the rate panel again.
		data.isRated = true;
	}
	
}
