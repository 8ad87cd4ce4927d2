/*
 * Runs the seven-day daily reward panel and a notification toggle. Start loads the stored reward
 * record, puts the particle effect on the next day slot to claim, and sets the checkbox sprite
 * from the notificationIsClicked pref. Reward marks the current day claimed, advances days, stamps
 * today's date, animates the slot and grants that day's item. ReNotification flips the pref.
 * Turning it on schedules seven daily reminders; turning it off cancels all local notifications
 * and schedules only a heart-refill one.
 */
using UnityEngine;
using GameDataEditor;

public class PanelDailyReward : MonoBehaviour {

	public GameObject rewardBtn, rewardSprite, checkBox;
				
	public GameObject GameMap;
	private GDEdailyreward_default_dailyData rewardData;
	public Sprite ckbNormal, ckbCheck;
	public ParticleSystem particleDailyReward;
	public AudioPlayer ap;

	private UIButtonExtended imgCbx;

	// Use this for initialization
	void Start () {
		// If either load fails, Start returns early and rewardData and imgCbx stay unset. Reward
		// and ReNotification rely on them.
		if (!GDEDataManager.Init ("12Animal_data")) {
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			return;
		}

		if (!GDEDataManager.DataDictionary.TryGetCustom (GDEItemKeys.dailyreward_default_daily_rewardData, out rewardData)) {
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		// Slot children are named "1" to "7", and days counts claimed days. After two claims the
		// effect sits on slot "3".
		int daysn = rewardData.days + 1;

		GameObject dayObj = rewardSprite.transform.Find (daysn.ToString ()).gameObject;
		particleDailyReward.transform.position = dayObj.transform.position;
		imgCbx = checkBox.GetComponent<UIButtonExtended>();
		
		// A pref value of 0 means reminders are off; any other value shows the checked sprite.
		if (PlayerPrefs.GetInt("notificationIsClicked") == 0){
			imgCbx.normalSprite = ckbNormal.name;
			imgCbx.hoverSprite = ckbNormal.name;
		}else {
			imgCbx.normalSprite = ckbCheck.name;
			imgCbx.hoverSprite = ckbCheck.name;
		}
		

	}

		
	public void CLoseLayer()
	{
		if (GameData.Sound_state) {
			ap.button_click.play_withoutGM(ap);
		}
			
		this.gameObject.SetActive(false);
		GameData.rewardPanel = false;
	}
	
	public void ReNotification(){
	
		if (PlayerPrefs.GetInt ("notificationIsClicked") == 0) {
			imgCbx.normalSprite = ckbCheck.name;
			imgCbx.hoverSprite = ckbCheck.name;
			PlayerPrefs.SetInt ("notificationIsClicked", 1);
			
			// Delays are in seconds, 1 to 7 days ahead: daystamp 3 gives 259200.
			for(int daystamp = 1; daystamp < 8; daystamp++){
				// week notis
				SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("Daily Reward", "You have received a free gift, login and get it now!", (daystamp * 24 * 60 * 60));
			}
			PlayerPrefs.SetInt("notificationDay", System.DateTime.Now.DayOfYear);


		} else {
			imgCbx.normalSprite = ckbNormal.name;
			imgCbx.hoverSprite = ckbNormal.name;
			PlayerPrefs.SetInt ("notificationIsClicked", 0);

			SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications ();
			
			long timestamp = GetTimeStamp ();
			int notisIdNew;
			int heartNotisId = PlayerPrefs.GetInt ("HeartNotisId", 0);

			// A heart time of "0" means no refill timer is running. It is started now, so timediff
			// below begins at 0.
			if (Singleton<GameDataManager>.Instance.getHeartTime().Equals("0")) {
				Singleton<GameDataManager>.Instance.setHeartTime (timestamp.ToString ());
				
			}
				
			if (Singleton<GameDataManager>.Instance.getHeartNum () < ConfigData.maxLife) {
					
				// fulltime is the number of seconds needed to refill every missing heart. If each
				// heart takes 1800 s and two are missing, fulltime is 3600.
				int fulltime = ConfigData.every_heart_need_time * (ConfigData.maxLife - Singleton<GameDataManager>.Instance.getHeartNum ());
					
				// timediff is the number of seconds since the heart timer started, so fulltime -
				// timediff is the time left. thisTime is the local clock time when the hearts
				// become full.
				int timediff = System.Convert.ToInt32 ((timestamp - long.Parse (Singleton<GameDataManager>.Instance.getHeartTime ())));
				System.DateTime thisTime = System.DateTime.Now.AddSeconds (fulltime - timediff);
				int thisTimePoint;
				
				// A refill landing at or after 20:00 is moved to 08:00 the next day. At 21:30:00
				// the time to midnight is 10800 - 1800 = 9000 s; adding 28800 (8 h) and the
				// remaining refill time gives the delay.
				if (thisTime.Hour >= 20) { // time Point 20:00
					thisTimePoint = (24 - (thisTime.Hour)) * 60 * 60 - (thisTime.Minute) * 60 - (thisTime.Second) + 28800 + (fulltime - timediff);
				} else if (thisTime.Hour < 8) {
					// A refill landing before 08:00 is moved to 08:00 the same day.
					thisTimePoint = (8 - (thisTime.Hour)) * 60 * 60 - (thisTime.Minute) * 60 - (thisTime.Second) + (fulltime - timediff);
				} else {
					// Refills landing between 08:00 and 20:00 are notified at the exact refill
					// time.
					thisTimePoint = fulltime - timediff;
				}
				
				notisIdNew = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("Heart", "Your life is full, play game now!", thisTimePoint);
			} else {
				notisIdNew = 0;
			}

			// The stored id is 0 when the hearts are already full and no notification was
			// scheduled.
			PlayerPrefs.SetInt ("HeartNotisId", notisIdNew);

		}


	}

	private long GetTimeStamp ()
	{
		// Seconds since the Unix epoch in UTC, the same unit stored by setHeartTime.
		return System.Convert.ToInt64 ((System.DateTime.UtcNow - new System.DateTime (1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
	}

	public void Reward(){
		GameObject btn = GameObject.Find ("ButtonReward").gameObject;
		rewardBtn.SetActive (false);

		// isReward is indexed by the count before it is incremented. The first claim sets index 0
		// and animates slot "1".
		rewardData.isReward [rewardData.days] = true;
		rewardData.days = rewardData.days + 1;
		rewardData.day = System.DateTime.Today.DayOfYear;
		rewardData.year = System.DateTime.Today.Year;
		int n = rewardData.days;
		GameObject rObj = rewardSprite.transform.Find (n.ToString ()).gameObject;
		rObj.GetComponent<Animation> ().Play ("DailyAward");
		GameObject sprite = rObj.transform.Find ("Sprite").gameObject;
		sprite.SetActive (true);
		iTween.ScaleFrom (sprite, iTween.Hash ("scale", new Vector3 (5f, 5f, 5f), "time", 1.0f));

		rewardData.Set_isReward ();

		if (GameData.Sound_state) {
			ap.button_click.play_withoutGM (ap);
		}

		// The switch uses the new count: day 1 gives 500 coins, day 7 gives 2500, and days 2 to 6
		// give one of each property item. Any other value grants nothing.
		switch (rewardData.days) {
				case 1:
						Singleton<GameDataManager>.Instance.addConin_Count (500);
						break;
				case 2:
						Singleton<GameDataManager>.Instance.addPropertyNumRef (1);
						break;
				case 3:
						Singleton<GameDataManager>.Instance.addPropertyNumOne (1);
						break;
				case 4:
						Singleton<GameDataManager>.Instance.addPropertyNumNine (1);
						break;
				case 5:
						Singleton<GameDataManager>.Instance.addPropertyNumH (1);
						break;
				case 6:
						Singleton<GameDataManager>.Instance.addPropertyNumV (1);
						break;
				case 7:
						Singleton<GameDataManager>.Instance.addConin_Count (2500);
						break;
		}
	}
}
