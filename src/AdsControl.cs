/*
 * Drives a rewarded video ad through the AppLovin plugin and reports the result to the game. Start
 * initializes the SDK, preloads a video and names "PanelAds" as the object that receives ad
 * callbacks. PlayVideo shows the video if one is preloaded. onAppLovinEventReceived grants the
 * reward, and once the video is hidden it preloads the next one.
 */
using UnityEngine;

public class AdsControl : MonoBehaviour {
	public GameUIManager gum;


	// Use this for initialization
	void Start () {
		AppLovin.InitializeSdk();//SDK初始化
		AppLovin.LoadRewardedInterstitial ();//加载视频广告
		AppLovin.SetUnityAdListener("PanelAds");//设置接受广告回调事件信息的游戏对象
	}

	public void ClosePanel(){
		GameObject PanelEarnmoves = transform.FindChild ("PanelEarnmoves").gameObject;
		PanelEarnmoves.SetActive (false);
		if(gum!=null)
		{
			gum.CancelVistVideioAddMoves();
		}
	}


	public void PlayVideo(){
		GameObject PanelEarnmoves = transform.FindChild ("PanelEarnmoves").gameObject;
		PanelEarnmoves.SetActive (false);
		if (AppLovin.IsPreloadedInterstitialVideo()) 
		{
			AppLovin.ShowRewardedInterstitial ();//显示视频广告
		}
		else
		{
			// With no preloaded video, the offer is cancelled through gum, the same way ClosePanel
			// cancels it.
			if(gum!=null)
				{
					gum.CancelVistVideioAddMoves();
				}
		}

	}

	   
	private void onAppLovinEventReceived( string ev )
	{
		if (ev.Contains("REWARDAPPROVEDINFO")) 
		{
			if(gum!=null)
				{
					gum.VistVideioAddMoves();
				}
				else{
					// With no gum set, the coins come from the stored LevelSceneVisitAds value: 0
					// gives 1000, 1 gives 500 and any other value gives 200.
					if(PlayerPrefs.GetInt("LevelSceneVisitAds",0)==0){
						Singleton<GameDataManager>.Instance.addConin_Count (1000);
					}else if(PlayerPrefs.GetInt("LevelSceneVisitAds",0)==1)
					{
						Singleton<GameDataManager>.Instance.addConin_Count (500);
					}else{
						Singleton<GameDataManager>.Instance.addConin_Count (200);
					}
				}

		}
		else if(ev.Contains("LOADEDREWARDED"))
				{
					//广告加载成功事件的回调
				}
		else if(ev.Contains("LOADREWARDEDFAILED"))
				{
					//广告加载失败事件的回调
				}
		else if(ev.Contains("HIDDENREWARDED"))
				{//视频关闭事件回调。1.第一次关闭后加载下一个视频广告。2.重新设置事件回调事件，使事件回调到这个对象，如不设置则回调事件反应到PanelAds对象
					AppLovin.LoadRewardedInterstitial();
					AppLovin.SetUnityAdListener("PanelAds");//回调事件 
				}

		
	}
}
