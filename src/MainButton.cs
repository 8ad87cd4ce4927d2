/*
 * Runs the main menu scene. Awake loads the global save record, Start copies its audio flags into
 * GameData, and the handlers switch between the main, room, pet and pet-buying panels.
 * PetGameData.CurrentPageStay records the open panel (0 main, 1 room, 2 pet, 3 buy). Escape uses
 * that value to go back one panel or to open the exit dialog, and PressEscape blocks repeats until
 * a handler clears it. A bottom banner is created at start, shown only if it loads while the main
 * panel is up, destroyed on Play and recreated on return.
 */
using UnityEngine;
using System.Collections;
using Facebook.MiniJSON;
using System.Collections.Generic;
using GameDataEditor;
using GoogleMobileAds.Api;
using System;
using FastSocial;

public class MainButton : MonoBehaviour
{
		public string apdroidAppUrl = "market://details?id=com.altaro.match";
		public UIButton soundbutton;
		public UIButton musicbutton;
	
		public GameObject MainPanel;
		public GameObject RoomPanel;
		public GameObject PetPanel;
		public GameObject ExitPanel;
		public GameObject BuyPetsPanel;
		public GameObject MorePanel;
		public GameObject 	ShopPanel;
		public GameObject 	HeartShop;

		public ExitRandomAnimation radomAnimation;
	
		public AudioPlayer ap;
	
		public GameObject FBLoginOk;
		public PetDataManager PDM;
	
		/// <summary>
		/// Filled in Awake; Start and RatingButton read its music, sound and level fields.
		/// </summary>
		private GameDataEditor.GDEglobal_dataData data;
		/// <summary>
		/// Set by each handled Escape press and cleared by the back and close handlers, so further
		/// presses do nothing until then.
		/// </summary>
		private bool PressEscape;

		private GoogleMobileAdBanner banner1;
		private GoogleMobileAdBanner banner2;


		/// <summary>
		/// Freezes scaled game time while the app is paused and restores normal speed on resume.
		/// </summary>
		void OnApplicationPause(bool pause_state){
				if (pause_state){
						Time.timeScale=0;
						
				}
				else{
						Time.timeScale=1;
				}
		}
		void Awake ()
		{
				// Initializes the data manager.
				if (!GDEDataManager.Init ("12Animal_data", false)) {
						
						Debug.Log ("Status: Something went wrong. GDEDataManager was not initialized!");
						
						return;
				}
				
				// Gets the data for the provided key and stores it into the local data variable.
				if (!GDEDataManager.DataDictionary.TryGetCustom (GDEItemKeys.global_data_global_item, out data)) {
						
						Debug.Log ("Status: Something went wrong. Couldn't load Read Scene data!");
						
						return;
				}
				// 操作软件初始化
				string str = PlayerPrefs.GetString ("MissionData", "0");
				// Saves the first launch moment as DateTime ticks, but only when nothing is stored
				// yet. MissisonManager counts elapsed days from this value.
				if (str.Equals ("0")) {
						PlayerPrefs.SetString ("MissionData", DateTime.Now.Ticks.ToString ());
				}
				
		}

		void Start ()
		{

				GoogleMobileAd.Init ();
				this.initBannerAds ();
			
				//sound & music inital
	
				if (data.isMusicOn) {
					musicbutton.normalSprite = "sound_02";
				} else
						musicbutton.normalSprite = "sound_04";
	
				if (data.isSoundOn) {
						soundbutton.normalSprite = "sound_01";
				} else
						soundbutton.normalSprite ="sound_03";	
		
				// Other scripts read these static copies rather than the save record.
				GameData.Music_state = data.isMusicOn;
				GameData.Sound_state = data.isSoundOn;
		
				//when comback to the page back to the room panel
				if (GameData.show_room) {
						MainPanel.SetActive (false);
						RoomPanel.SetActive (true);
				}
		
				if (PlayerPrefs.GetInt ("notificationIsClicked") == 1) {
						// Counts days since the saved notificationDay using day of year. Crossing
						// New Year makes the result negative, which falls into the else branch.
						int daysBetweenNowAndStart = DateTime.Now.DayOfYear - PlayerPrefs.GetInt ("notificationDay");
						Debug.Log ("System.DateTime.Now.DayOfYear - notificationDay: " + daysBetweenNowAndStart);
						if (daysBetweenNowAndStart >= 0 && daysBetweenNowAndStart < 7) {
								// With d days elapsed, this schedules the last d of seven daily
								// reminders. For d=2 it uses delays of 7 and 6 days (i*86400
								// seconds); d=0 schedules none.
								for (int i = 7; i > 7 - daysBetweenNowAndStart; i--) {
										AndroidNotificationManager.instance.ScheduleLocalNotification ("Daily Reward", "You have received a free gift, login and get it now!", i * 86400);
										
								}
						} else {
								// Otherwise it schedules seven reminders 1 to 7 days ahead and
								// restarts the count from today.
								for (int i = 1; i < 8; i++) {
										int notificationId = AndroidNotificationManager.instance.ScheduleLocalNotification ("Daily Reward", "You have received a free gift, login and get it now!", i * 86400);
										
								}
								PlayerPrefs.SetInt ("notificationDay", DateTime.Now.DayOfYear);
						}
				}

		
		
				// Grants a one-time 200-coin bonus, guarded by the saved playerFirstGame flag.
				if (PlayerPrefs.GetInt ("playerFirstGame", 0) == 0) {
						Singleton<GameDataManager>.Instance.addConin_Count (200);
						PlayerPrefs.SetInt ("playerFirstGame", 1);
				}
				
				// Shows the full-screen ad only if one has already finished loading.
				if (AppLovin.IsIncentInterstitialReady ()) {
						Debug.Log ("AppLovin Interstitial Ads is Ready");
						AppLovin.ShowInterstitial ();
				} else {
						Debug.Log ("AppLovin Interstitial Ads is not Ready"); 
				}
		
		
		}
    
		private void initBannerAds ()
		{
				banner1 = GoogleMobileAd.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
				banner1.OnLoadedAction += OnBannerLoadedAction;
				// Loaded banners stay hidden; OnBannerLoadedAction decides whether to show them.
				banner1.ShowOnLoad = false;
		}

		private void OnBannerLoadedAction (GoogleMobileAdBanner banner)
		{
				Debug.Log ("banner id:" + banner.id);
				// Handles only the first load event of this banner.
				banner.OnLoadedAction -= OnBannerLoadedAction;
				// Shows the banner only if the main panel is still active, because the player may
				// have opened the room before loading finished.
				if (MainPanel.activeSelf) {
						banner.Show ();	
				}
		
		}

		void Update ()
		{
				if (Input.GetKeyDown ("escape") && !PressEscape) {
						PressEscape = true;
						ap.button_click.play_withoutGM (ap);
						// Each page index maps to the handler that goes back one panel; on the
						// main page it opens or closes the exit dialog.
						switch (PetGameData.CurrentPageStay) {
						
						case 0:
								Exit_game ();
								break;
						case 1:
								Back_MainPanel ();
								break;
						case 2:
								Back_PetPanel ();
								break;
						case 3:
								Back_BuyPetPanel ();
								break;
						}
				}
		
		}


		void Exit_game ()
		{
				// The first Escape on the main page plays a random exit animation and opens the
				// dialog. A second press while it is open closes it through ExitNo, which also
				// clears PressEscape.
				if (!PetGameData.exit_game) {
						radomAnimation.randomAnimation ();
						ExitPanel.SetActive (true);
						PetGameData.exit_game = true;
						PressEscape = false;
				} else {
						ExitNo ();
				}
		}

		public void PlayButton ()
		{
				if (banner1 != null) {
						// The banner reference is cleared, so Back_MainPanel creates a new one.
						GoogleMobileAd.DestroyBanner (banner1.id);
						banner1 = null;
				}
				ap.button_click.play_withoutGM (ap);
				MainPanel.SetActive (false);
				RoomPanel.SetActive (true);
				// Marks the room as the current page, so the next Escape calls Back_MainPanel.
				PetGameData.CurrentPageStay = 1;
		}

		public void MusicButton ()
		{
				// Only the turning-off path plays the click sound, and it does so before the music
				// stops.
				if (GameData.Music_state) {
						ap.button_click.play_withoutGM (ap);
						Singleton<GameDataManager>.Instance.ChangeMusicState (false);
						musicbutton.normalSprite = "sound_04";	
						ap.toggleBGM ();	
				} else {
						Singleton<GameDataManager>.Instance.ChangeMusicState (true);
						musicbutton.normalSprite = "sound_02";
						ap.toggleBGM ();
				}
		}
    
		public void SoundButton ()
		{
				if (GameData.Sound_state) {
						ap.button_click.play_withoutGM (ap);
						Singleton<GameDataManager>.Instance.ChangeSoundState (false);
						soundbutton.normalSprite ="sound_03";
						// Turns effects off on the audio player directly, in addition to updating
						// the saved state.
						ap.enableSoundFX = false;
				} else {
						Singleton<GameDataManager>.Instance.ChangeSoundState (true);
						soundbutton.normalSprite ="sound_01";
						ap.enableSoundFX = true;
				}

		}

		public void MoreButton ()
		{
				ap.button_click.play_withoutGM (ap);
			
				Animation anim = MorePanel.GetComponent<Animation> ();
				anim.Play ("morePanel");
		}

		public void FBButton ()
		{
				ap.button_click.play_withoutGM (ap);
		}
		public void RatingButton ()
		{
				// Shows the stage as 1-based, so a saved level_num of 0 reads as stage 1.
				UM_ShareUtility.ShareMedia ("Share to Friends", "I found a Cool Match Game,the link is "+apdroidAppUrl+", I was on "+(data.level_num+1)+" Stage. Wish play with you.Come join me!");
		}

		//backbutton
		public void Back_MainPanel ()
		{
				// Goes from room (1) back to main (0).
				PetGameData.CurrentPageStay--;
				ap.button_click.play_withoutGM (ap);
				MainPanel.SetActive (true);
				RoomPanel.SetActive (false);
				this.PressEscape = false;
				// Recreates the banner that PlayButton destroyed; the new one starts hidden until
				// it loads.
				if (banner1 == null) {
						this.initBannerAds ();
				}

		}

		public void RoomPlayButton ()
		{
			
			ap.button_click.play_withoutGM (ap);
			StartCoroutine ("LoadLevelScene");
			
		}

		IEnumerator LoadLevelScene ()
		{
				// Waits half a second before the synchronous scene load. rewardPanel is set just
				// before the load so the map scene can read it.
				yield return new WaitForSeconds (0.5f);
				GameData.rewardPanel = true;
				Application.LoadLevel ("map");
		}

		public void PetButton ()
		{
				// Sets the page index at once, while the panels swap 0.5 s later in ShowPetPanel.
				PetGameData.CurrentPageStay = 2;
				ap.button_click.play_withoutGM (ap);
				StartCoroutine ("ShowPetPanel");
				
		}

		IEnumerator ShowPetPanel ()
		{
				yield return new WaitForSeconds (0.5f);
				RoomPanel.SetActive (false);
				PetPanel.SetActive (true);
		}

		public void Back_PetPanel ()
		{
				PetGameData.CurrentPageStay--;
				ap.button_click.play_withoutGM (ap);
				RoomPanel.SetActive (true);
				// Updates the room's pet to the last clicked pet ID before the pet panel closes.
				RoomPanel.GetComponentInChildren<PetRoomScript> ().ChangePetKind (PetGameData.current_click_pet_ID);	
				
				PetPanel.SetActive (false);
				this.PressEscape = false;
		}

		public void BuyPets ()
		{
				PetGameData.CurrentPageStay = 3;
				ap.button_click.play_withoutGM (ap);
				PetPanel.SetActive (false);
				BuyPetsPanel.SetActive (true);
		}

		public void Back_BuyPetPanel ()
		{
				PetGameData.CurrentPageStay--;
				ap.button_click.play_withoutGM (ap);
				PetPanel.SetActive (true);
				BuyPetsPanel.SetActive (false);
				// Reapplies lock icons from PetUnlockOrNot on return to the pet panel.
				PDM.UpgradePetSprite ();
				this.PressEscape = false;
		}
    
	
		public void Back_MorePanel ()
		{
				ap.button_click.play_withoutGM (ap);
				Animation anim = MorePanel.GetComponent<Animation> ();
				anim.Play ("closeMorePanel");
		}

		public void OpenUrl (string url)
		{
				Application.OpenURL (url);
		}

		public void ExitNo ()
		{
				ap.button_click.play_withoutGM (ap);
				PetGameData.exit_game = false;
				// For exit animations 0 to 2, the close animation plays and LaterClose hides the
				// panel one second later; any other value hides it at once.
				if (GameData.current_exit_animation == 0 || GameData.current_exit_animation == 1 || GameData.current_exit_animation == 2) {
						radomAnimation.randomAnimation_close ();	
						StartCoroutine ("LaterClose");
				} else {
						ExitPanel.SetActive (false);
				}
				this.PressEscape = false;
		}

		IEnumerator LaterClose ()
		{
				yield return new WaitForSeconds (1.0f);
				ExitPanel.SetActive (false);
		}

		public void QuitGame ()
		{
				ap.button_click.play_withoutGM (ap);
				Application.Quit ();
		}

		public void OpenShop ()
		{
				ap.button_click.play_withoutGM (ap);
		
				ShopPanel.SetActive (true);
				ShopPanel.GetComponent<LevelScneShopManager> ().ChangePanelAndButton (3);
		}
	
		//清除数据
		public void CleanAllData ()
		{
				Singleton<GameDataManager>.Instance.cleanAllData ();
		}

		public void OpenHeartShop ()
		{
				// The heart shop opens only while the player has fewer than maxLife hearts.
				if (Singleton<GameDataManager>.Instance.getHeartNum () < ConfigData.maxLife) {
						HeartShop.SetActive (true);
				}
	
		}

		public void CloseLoginOK ()
		{
				FBLoginOk.SetActive (false);
		
		}

		public void GooglePlusShare ()
		{
				AndroidSocialGate.StartShareIntent ("Share", "I found a Cool Bubble Game,the link is " + GameData.googleShareUrl + "  !!! Wish play with you.Come join me!", "com.google.android.apps.plus");
		}
}
