/*
 * Shows a one-time hint on the level-select screen for level numbers 5, 8 and 11, chosen in Start
 * when that hint's guide_is_select flag is false. A coroutine checks two Guidedata flags each
 * second. guide_state_selectlayer opens the hint, with localized text, a background and a
 * character position set by tag. guide_state_selectlayer_waiting closes the hint and records it
 * through GameDataManager.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

public class LevelScenGuideManager : MonoBehaviour {
	public GameObject label; //提示文字
	/// <summary>
	/// Also the index into guideselectl_label.
	/// </summary>
	int current_tag = -1; //当前的标识，0表示旋转，1表示下雪，2表示饼干

	// Use this for initialization
	void Start () {
		
		Singleton<GameDataManager>.Instance.getLevelNumber ();
		int number =  Singleton<GameDataManager>.Instance.getLevelNumber ();
		
		switch (number) 
		{
		case 5:
			if(!Guidedata.guide_is_select_spin)
			{
				current_tag = 0;
				Guidedata.guide_state = true;
				Guidedata.guide_state_selectlayer = true;
				PlayerPrefs.SetInt("DayIsLucky",0);
			}
			break;
		case 8:
			if(!Guidedata.guide_is_select_snow)
			{
				current_tag = 1;
				Guidedata.guide_state = true;
				Guidedata.guide_state_selectlayer = true;
			}
			break;
		case 11:
			if(!Guidedata.guide_is_select_cookit)
			{
				current_tag = 2;
				Guidedata.guide_state = true;
				Guidedata.guide_state_selectlayer = true;
			}
			break;
		default:
			break;
		}
		
		// Starts even when no hint was chosen; TrigerGuideLayer then returns at once for tag -1.
		StartCoroutine("levelGuideUpdate");
	}

	//触发显示引导，需要调用指定的类型
	void TrigerGuideLayer()
	{
		//未知时不显示
		if (current_tag == -1)
			return;

		this.gameObject.SetActive (true);
		GameObject panel = this.gameObject.transform.Find ("Panel").gameObject;
		GameObject labelbg = panel.transform.Find ("SpriteLabelBg").gameObject;
		GameObject wman = labelbg.transform.Find ("SpriteMan").gameObject;

		labelbg.SetActive (true);
		UILabel label2 = label.GetComponent<UILabel> ();
		string term = GuideTypeData.guideselectl_label [current_tag];
		label2.GetComponent<Localize>().SetTerm (term);


		switch (current_tag) 
		{

		case 0:
			GameObject bgspin = this.gameObject.transform.Find ("bgspin").gameObject;
			bgspin.SetActive (true);
			wman.transform.localPosition = new Vector3(-216,-81,0);
			break;
		case 1:
			GameObject bgsnow = this.gameObject.transform.Find ("bgsnow").gameObject;
			bgsnow.SetActive (true);
			wman.transform.localPosition = new Vector3(-33,-81,0);
			break;
		case 2:
			GameObject bgcookie = this.gameObject.transform.Find ("bgcookie").gameObject;
			bgcookie.SetActive (true);
			wman.transform.localPosition = new Vector3(24,-81,0);
			break;
		}

	}

	//关闭引导显示
	void closeGuideLayer()
	{
		// With tag -1 nothing is recorded, but the object is still hidden.
		Guidedata.guide_state = false;
		switch (current_tag) 
		{
		case 0:
			Singleton<GameDataManager>.Instance.ChangeLevelLSpin(true);
			break;
		case 1:
			Singleton<GameDataManager>.Instance.ChangeLevelLSnow(true);
			break;
		case 2:
			Singleton<GameDataManager>.Instance.ChangeLevelLCookit(true);
			break;
		}
		
		this.gameObject.SetActive (false);
	}

	IEnumerator levelGuideUpdate(){

		while (true) {
			// Opening is checked before closing, so if both flags are set in one tick, the hint is
			// shown and hidden in the same second.
			yield return new WaitForSeconds (1);

			//打开引导
			if(Guidedata.guide_state_selectlayer)
			{
				Guidedata.guide_state_selectlayer = false;
				TrigerGuideLayer();
			}

			//关闭引导
			if(Guidedata.guide_state_selectlayer_waiting)
			{
				Guidedata.guide_state_selectlayer_waiting = false;
				closeGuideLayer();
			}

		}
	}

}
