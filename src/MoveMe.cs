/*
 * Slides this object to (0, -3, 0) with iTween, after a two-second delay when current_click_pet_ID
 * is not -1. On completion it shows the boss panel, starts the game and advances an active guide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 用于两端移动特效.
/// </summary>
public class MoveMe : MonoBehaviour{
	public GameUIManager gum;
	public WinningConditions wc;



	// Use this for initialization
	void Start () {
		if(PetGameData.current_click_pet_ID!=-1){
			StartCoroutine("MovePanel");
		}else{
			// iTween calls back onCompelet by this exact name, so the string and the method name
			// must match.
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, -3f, 0), "time", 1,"easetype",iTween.EaseType.easeOutBack,"oncomplete", "onCompelet"));
		}

	}
	IEnumerator MovePanel(){
		
		yield return new WaitForSeconds(2);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, -3f, 0), "time", 1,"easetype",iTween.EaseType.easeOutBack,"oncomplete", "onCompelet"));
	}
	void onCompelet(){
		if(wc.BossPanelobj!=null){
			wc.BossPanelobj.SetActive(true);
		}
		if (gum!=null) {
			gum.startGame();
			JMFUtils.wc.showBloodBar();

			if(Guidedata.guide_state == true)
			{
				Guidedata.guide_change_nextstate = true;
			}



		}
	}
}
