/*
 * Lucky-spin panel. Showing it swaps the first background track to the second clip, pauses the bgm
 * source and shows the coin total. Closing restores the track and refreshes the spin label, but
 * only while the wheel is not turning. A spin costs 1000 coins times the number of spins already
 * recorded in the DayIsLucky pref, sets LuckySpin's static flags to start the wheel, and saves the
 * date string in LuckyDay. With too few coins, the shop opens instead.
 */
using UnityEngine;

public class PanelLucky : MonoBehaviour {
	
	public GameObject PanelShop;
	
	private bool isSpin;
	
	public GameObject GameMap;
	public GameObject MapAudio;
	public AudioPlayer ap;
	
	public AudioClip[] BgMusics;
	
	public DownPanelManager downManage;
	
	public UILabel coinLbl;

	void Start () {
	
	}
	
	public void luckyPanelShow()
	{
		ap.bgm[0]= BgMusics[1];
		ap.bgmPlayer.GetComponent<AudioSource>().Pause();
		ap.button_click.play_withoutGM(ap);
		this.gameObject.SetActive(true);
		coinLbl.text = setCoinNumberFont ();
		if(Guidedata.guide_state)
		{
			Guidedata.guide_state_selectlayer_waiting=true;
		}
		
		
		float width=Screen.width;
		float hight=Screen.height;
	}
	
	public void CLoseLayer()
	{			
		// Closing is ignored mid-spin, so the panel stays up until LuckySpin.isRotation clears.
		if(!LuckySpin.isRotation)
		{
			this.gameObject.SetActive(false);
			ap.bgm[0]= BgMusics[0];
			
			if (GameData.Music_state){
				ap.button_click.play_withoutGM(ap);
				ap.bgmPlayer.GetComponent<AudioSource>().Pause();
			}
			
			ap.button_click.play_withoutGM(ap);
			
			downManage.setLuckySpinLblText();
		}
	}
	
	
	public void GiftCard()
	{
		if(!LuckySpin.isRotation)
		{		
			if (GameData.Sound_state){
				ap.button_click.play_withoutGM(ap);
			}
		}
	}
	
	public void LuckySpinBtn()
	{		
		if (GameData.Sound_state){
			ap.button_click.play_withoutGM(ap);
		}
		
		if(!LuckySpin.isRotation)
		{
			// The cost grows with each spin: the first costs 0, the second 1000, and the third
			// 2000.
			if (Commondata.coin_count >= 1000*PlayerPrefs.GetInt("DayIsLucky",0))
			{
				LuckySpin.addSpeed = 30;
				LuckySpin.isStop = false;
				LuckySpin.isRotation=true;
				LuckySpin.nowTime=Time.time;
				// Coins are deducted by adding a negative count; the counter is then incremented
				// for the next spin's price.
				Singleton<GameDataManager>.Instance.addConin_Count(-1000*PlayerPrefs.GetInt("DayIsLucky"));
				
				PlayerPrefs.SetInt("DayIsLucky",PlayerPrefs.GetInt("DayIsLucky",0)+1);
				
				Debug.Log("LuckyDay"+System.DateTime.Now.ToLongDateString());
				
				PlayerPrefs.SetString("LuckyDay",System.DateTime.Now.ToLongDateString());
				
				coinLbl.text = setCoinNumberFont ();
			}
			
			else
			{
				PanelShop.SetActive (true);
				// Opens the shop on the page numbered 3 of LevelScneShopManager.
				PanelShop.GetComponent<LevelScneShopManager> ().ChangePanelAndButton (3);
			}
		
		}
	}
	/// <summary>
	/// Formats the coin count with a comma every three digits, padding the inner groups to three
	/// digits. 999 gives "999", 5007 gives "5,007" and 1234567 gives "1,234,567".
	/// </summary>
	private string setCoinNumberFont(){
		int n = Commondata.coin_count;
		if (n / 1000 == 0) {
			return n.ToString ();
		} else if (n / 1000000 == 0) {
			int units = n%1000;
			string unitsText;
			if(units < 10){
				unitsText = "00"+units;
			}else if(units < 100){
				unitsText = "0"+units;
			}else{
				unitsText = units.ToString();
			}
			return (n / 1000) +","+ unitsText;
		} else {
			int thousands = (n % 1000000) / 1000;
			string thousandsText;
			if(thousands < 10){
				thousandsText = "00"+thousands;
			}else if(thousands < 100){
				thousandsText = "0"+thousands;
			}else{
				thousandsText = thousands.ToString();
			}
			int units = (n % 1000000) % 1000;
			string unitsText;
			if(units < 10){
				unitsText = "00"+units;
			}else if(units < 100){
				unitsText = "0"+units;
			}else{
				unitsText = units.ToString();
			}
			return (n / 1000000) +","+ thousandsText +","+ unitsText;
		}
	}
}
