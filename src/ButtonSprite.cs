/*
 * Drives one level-select button whose GameObject name is its level number. Awake loads the global
 * save record through GDEDataManager, then shows the button as unlocked, with its star holder,
 * when the level is at most one past level_num, and as locked otherwise. openPlayPanel repeats
 * that check, records the chosen level, spawns a copy of the hidden click effect and starts
 * MoveIn. After half a second, MoveIn slides PanelPlay in and shows a one-time free-pet panel on
 * levels 6 and 24.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class ButtonSprite : MonoBehaviour {
	public AudioPlayer audioPlayer;
	private GameObject bg;
	private GameObject label;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	public Sprite fullbg;
	public Sprite emptybg;

	public GameObject shieldLayer;
	/// <summary>
	/// Save record read in Awake; its level_num decides which buttons are unlocked.
	/// </summary>
	GDEglobal_dataData data;
	GameObject starBg;
	
	void Awake()
	{
		if(!GDEDataManager.Init("12Animal_data", false))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			return;
		}
		if(DictionaryExtensions.TryGetCustom(GDEDataManager.DataDictionary, GDEItemKeys.global_data_global_item, out data) == false)
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		starBg = gameObject.transform.Find("Bg").gameObject;
		star1 = starBg.gameObject.transform.Find("Sprite 1").gameObject;
		star2 = starBg.gameObject.transform.Find("Sprite 2").gameObject;
		star3 = starBg.gameObject.transform.Find("Sprite 3").gameObject;

		label = gameObject.transform.Find("Label").gameObject;
		bg = gameObject.transform.Find("Background").gameObject;

		UILabel scriptLabel = label.GetComponent<UILabel>();
		scriptLabel.text = gameObject.name;
	
		UISprite scriptBg = bg.GetComponent<UISprite>();
		// Example: with level_num 3, buttons 1 to 4 are unlocked and 5 onward are locked.
		// int.Parse throws if the object name is not an integer.
		if(int.Parse(gameObject.name) <= (data.level_num + 1))
		{
			scriptBg.spriteName = fullbg.name;
			starBg.SetActive(true);
		}
		else
		{
			starBg.SetActive(false);
			scriptBg.spriteName = emptybg.name;
			UIButtonExtended button = GetComponent<UIButtonExtended>();
			
			// Hover, pressed and disabled states also get the empty sprite, so a locked button
			// keeps the empty background in every state.
			button.hoverSprite = emptybg.name;
			button.pressedSprite = emptybg.name;
			button.disabledSprite = emptybg.name;

			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive (false);
		}
		
	}



	void playButtonClickEffect()
	{
		audioPlayer.button_click.play_withoutGM( audioPlayer );
	}
	public void openPlayPanel()
	{
		// Same unlock rule as Awake, so a click on a locked button does nothing.
		if(int.Parse(gameObject.name) > (data.level_num + 1))
		{
			return;
		}
		playButtonClickEffect();
		
		Commondata.isGotoPlayPanel = true;
		Singleton<GameDataManager>.Instance.setLevelNumber(int.Parse(gameObject.name));
		
		GameObject ui_root = GameObject.Find("UI Root");
		GameObject clickObject = ui_root.transform.Find("click").gameObject;
		GameObject copyobj = Instantiate(clickObject, transform.position, clickObject.transform.rotation) as GameObject;
		copyobj.SetActive(true);
		
		GetComponent<Animation>().Play("LevelBtnScale");
		StartCoroutine("MoveIn");
	}

	IEnumerator MoveIn()
	{
		// Waits half a second after the scale animation starts before bringing the panel in.
		yield return new WaitForSeconds(0.5f);

		GameObject ui_root = GameObject.Find("UI Root");
		GameObject planplay = ui_root.transform.Find("PanelPlay").gameObject;
		PanelPlay panelScript = planplay.GetComponent<PanelPlay>();
		panelScript.setPanelLevelNum();
		panelScript.PlayMoveIn();

		if(int.Parse(gameObject.name)==6 &&
		   PlayerPrefs.GetInt("FreePet1",0)==0)
		{
			GameObject freePet = ui_root.transform.Find("PanelFreePet1").gameObject;
			freePet.SetActive(true);
			// Setting this flag makes each free-pet panel appear only the first time its level is
			// opened.
			PlayerPrefs.SetInt("FreePet1",1);
		}
		
		if(int.Parse(gameObject.name)==24 &&
		   PlayerPrefs.GetInt("FreePet2",0)==0)
		{
			GameObject freePet = ui_root.transform.Find("PanelFreePet2").gameObject;
			freePet.SetActive(true);
			PlayerPrefs.SetInt("FreePet2",1);
		}
	}
	
}
