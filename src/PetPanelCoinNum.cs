/*
 * Shows the player's coin count on a label with thousands separators, refreshing it every sixth
 * frame. Start calls addConin_Count with 0 before reading Commondata.coin_count for the first
 * text.
 */
using UnityEngine;
using GameDataEditor;

public class PetPanelCoinNum : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Singleton<GameDataManager>.Instance.addConin_Count(0);
		this.gameObject.GetComponent<UILabel>().text=Commondata.coin_count.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	if(Time.frameCount%6==0)
	this.gameObject.GetComponent<UILabel>().text=getCoinNumberFont();
	}
	
	/// <summary>
	/// Builds the text from groups of three digits: the plain number below 1000; thousands plus a
	/// padded last group below a million; otherwise millions, middle and last groups. For example,
	/// 1234567 gives middle 234 and last 567, so "1,234,567"; 1005 pads its last group 5 to "005",
	/// so "1,005".
	/// </summary>
	public string getCoinNumberFont()
	{
		int coin =  Commondata.coin_count;
		if (coin/1000 == 0)
		{
			return coin.ToString();
		} else
		{
			if (coin/1000000 == 0)
			{
				int lastGroup = coin%1000;
				string lastGroupText;
				if (lastGroup < 10)
				{
					lastGroupText ="00"+lastGroup;
				}else if (lastGroup < 100)
				{
					lastGroupText="0"+lastGroup;
				}else
				{
					lastGroupText =lastGroup.ToString();
				}
				return ((coin)/1000)+","+lastGroupText;
			}
			else
			{
				int middleGroup = coin%1000000/1000;
				string middleGroupText;
				if (middleGroup < 10)
				{
					middleGroupText ="00"+middleGroup;
				}else if (middleGroup < 100)
				{
					middleGroupText="0"+middleGroup;
				}else
				{
					middleGroupText =middleGroup.ToString();
				}
				
				int lastGroup = coin%1000000%1000;
				string lastGroupText;
				if (lastGroup < 10)
				{
					lastGroupText ="00"+lastGroup;
				}else if (lastGroup < 100)
				{
					lastGroupText="0"+lastGroup;
				}else
				{
					lastGroupText =lastGroup.ToString();
				}
				return ((coin)/1000000)+","+middleGroupText+","+lastGroupText;
			}
		}
	}
}
