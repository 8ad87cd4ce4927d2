/*
 * Shows a gift panel that reveals one of three child panels, chosen at random, and slides it in
 * from y 720 with iTween. Closing tweens the shown panel toward y -750, forgets the choice and
 * hides the gift panel.
 */
using UnityEngine;

public class PanelGift : MonoBehaviour {
	
	public GameObject GameMap;
	
	public GameObject[] giftPanels;
	int num = -1;
	
	public void GiftPanelShow()
	{
		this.gameObject.SetActive(true);
		selectPanel ();
	}

	public void selectPanel()
	{		
		// The integer Random.Range excludes its maximum, so num is 0, 1 or 2. giftPanels needs at
		// least three entries.
		num = Random.Range(0,3);
		Debug.Log("num: "+num);
		Debug.Log("panels.Length: "+giftPanels.Length);
		for(int i=0;i<3;i++)
		{
			if(i == num){
				giftPanels[i].gameObject.SetActive(true);
				iTween.MoveFrom(giftPanels[i].gameObject, iTween.Hash("y", 720, "time", 0.5f));
			}
			else{
				giftPanels[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void CLoseLayer()
	{
		// A num of -1 means no child panel is showing, so no tween runs.
		if(num >= 0 && num < 3){
			iTween.MoveTo(giftPanels[num].gameObject, iTween.Hash("y", -750, "time", 0.5f));
			num = -1;
		}
		this.gameObject.SetActive(false);
	}
	
	public void buyBtn()
	{
		
	}
	
}
