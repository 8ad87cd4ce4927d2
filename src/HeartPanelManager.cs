/*
 * Runs the panel that refills hearts for coins. Start loads the global data record, shows its
 * heart count and disables the map's MapMoveEvent. Buying with at least buyHeartCoin coins sets
 * hearts to maxLife, clears the refill timer, deducts the price and cancels the stored heart
 * notification. With fewer coins it opens the coin shop instead. Closing hides the panel and its
 * shield.
 */
using UnityEngine;
using GameDataEditor;

public class HeartPanelManager : MonoBehaviour {

	private GDEglobal_dataData data;
	public  UILabel heart_num;
	public GameObject shopCoinPanel;
	public GameObject heartPanel;
	private LevelScneShopManager levelScneScript;
	public GameObject shildPanel;
	public GameObject GameMap;
	public UILabel topHeartLbl;

	private void Start () 
	{
		if(!GDEDataManager.Init("12Animal_data"))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			return;
		}		
		
		if(!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.global_data_global_item, out data))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		levelScneScript=shopCoinPanel.GetComponent<LevelScneShopManager>();
		heart_num.text=data.heart_num.ToString();

		if (GameMap!=null){
			GameMap.GetComponent<MapMoveEvent>().enabled=false;
		}
	}	

	public void BuyButtonCallBack()
	{
		heartPanel.SetActive(false);
		// Exactly 3000 coins is enough and leaves 0.
		if (Commondata.coin_count>=ConfigData.buyHeartCoin)
		{
	
			Singleton<GameDataManager>.Instance.setHeartNum(ConfigData.maxLife);
			topHeartLbl.text=ConfigData.maxLife.ToString();
			// "0" is the value HeartUIManager reads as no refill timer running.
			Singleton<GameDataManager>.Instance.setHeartTime("0");
			Singleton<GameDataManager>.Instance.addConin_Count(-ConfigData.buyHeartCoin);
			if (shildPanel!=null)
			{
				shildPanel.SetActive(false);
			}
			SA_Singleton<AndroidNotificationManager>.instance.CancelLocalNotification(PlayerPrefs.GetInt("HeartNotisId"),true);
		
		}
		//金币不足时，跳入金币商店
		else
		{
			Commondata.isGotoBuyCoin=true;
			shopCoinPanel.SetActive(true);
			levelScneScript.ChangePanelAndButton(3);
		}
	
		if (GameMap!=null){
			GameMap.GetComponent<MapMoveEvent>().enabled=false;
		}
	}
	public void CloseMyself()
	{
		if (shildPanel!=null)
		{
			shildPanel.SetActive(false);
		}
		this.gameObject.SetActive(false);
	}
}
