/*
 * Sets the look of one level button on the map from the saved progress. The GameObject's name is
 * parsed as its level number and compared with the saved level_num plus one. Levels up to that
 * number show the child "WEIKAIQI 1" along with their number text. Later levels show "WEIKAIQI"
 * and hide the text.
 */
using UnityEngine;
using GameDataEditor;

public class ButtonControl : MonoBehaviour {
	private GameDataEditor.GDEglobal_dataData data;
	
	private int new_level;
	private int thisLevelName;
	
	private TextMesh level_numtext;
	
	private GameObject locked0;
	private GameObject unLocked0;

	private GameObject level_txt;
	
	
	
	// Use this for initialization
	void Start () {
		if(!GameDataEditor.GDEDataManager.Init("12Animal_data"))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			return;
		}
		
		if(!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(GameDataEditor.GDEItemKeys.global_data_global_item, out data))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		
		 locked0 = this.gameObject.transform.FindChild ("WEIKAIQI").gameObject;
		 unLocked0 = this.gameObject.transform.FindChild ("WEIKAIQI 1").gameObject;

		 level_txt = this.gameObject.transform.FindChild ("text").gameObject;

		 level_numtext = this.gameObject.transform.GetComponentInChildren<TextMesh>();
		
		new_level = data.level_num + 1;
		
		thisLevelName = int.Parse(this.gameObject.name);
		
		// The first two branches behave the same, so with level_num 3, buttons 1 to 4 are open and
		// buttons 5 and up are locked.
		if(thisLevelName<new_level)
		{
			unLocked0.SetActive(true);
			locked0.SetActive(false);

			level_txt.SetActive(true);
			level_numtext.text = this.gameObject.name;
		}else if(thisLevelName==new_level){

			unLocked0.SetActive(true);
			locked0.SetActive(false);

			level_txt.SetActive(true);
			level_numtext.text = this.gameObject.name;
		}else{
			unLocked0.SetActive(false);
			locked0.SetActive(true);

			level_txt.SetActive(false);
			level_numtext.gameObject.SetActive(false);
		}

	}
	
}
