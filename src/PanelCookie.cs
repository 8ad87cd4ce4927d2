/*
 * Slides a cookie panel in and out with its Animation clips and plays a click sound each time.
 * While the guide is active, showing the panel marks the guide as waiting on this layer. Closing
 * resets the scroll view's clip offset, refreshes the cookie label, and hides the object after a
 * short coroutine.
 */
using UnityEngine;
using System.Collections;

public class PanelCookie : MonoBehaviour {
	
	public GameObject GameMap;
	
	public UIScrollView scrollView;
	
	public AudioPlayer ap;
	
	public DownPanelManager downManage;
	
	public void CookiePanelShow()
	{
		this.gameObject.SetActive(true);
		this.GetComponent<Animation>().Play("CookieMoveIn");
		
		if(Guidedata.guide_state)
		{
			Guidedata.guide_state_selectlayer_waiting=true;
		}
		
		ap.button_click.play_withoutGM(ap);
	}
	
	public void CLoseLayer()
	{			
		this.GetComponent<Animation>().Play("CookieMoveOut");
		
		StartCoroutine("MoveOut");
		
		scrollView.GetComponent<UIPanel>().clipOffset=new Vector2(0f,0f);
		
		ap.button_click.play_withoutGM(ap);
		
		downManage.setCookieLblText();
	}
	
	IEnumerator MoveOut()
	{
		// The 0.2 s wait lets CookieMoveOut play before the object is deactivated; this also
		// clears the shared rewardPanel flag.
		yield return new WaitForSeconds(0.2f);
		this.gameObject.SetActive(false);
		GameData.rewardPanel = false;
	}
	
}
