/*
 * Skins the level buttons on the map from stored progress. Start loads the global data record,
 * then gives buttons up to level_num+1 sprite 0 of button_sprite_normal and later buttons sprite
 * 1. The sprite goes on the Background UISprite and on all four UIButtonExtended states, so
 * hovering or pressing keeps the same look.
 */
using UnityEngine;
using GameDataEditor;

public class MapBubbtonTextureChange : MonoBehaviour {

	public Sprite[] button_sprite_normal;
	public Sprite[] button_sprite_boss;

	private GDEglobal_dataData data;
	// Use this for initialization
	void Start () {
		
		// If the data can't be loaded, Start returns and no button is restyled.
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
		// With level_num 4, buttons 1 to 5 get sprite 0 and buttons from 6 onward get sprite 1.
		int canClickLevelNum=data.level_num+1;
		// Every button on the map is visited, buttons 1 to the child count; each must exist as a
		// GameObject named by its number or Find returns null.
		for (int i=1;i<=transform.childCount;i++) 
		{
			// buttonKind is set to 1 for every button, so the boss branch never runs.
			int buttonKind=1;
			string buttonName=string.Empty+i;
			// GameObject.Find searches the whole scene for an active object with that name, not
			// just this transform's children.
			GameObject btnObj = GameObject.Find(buttonName);
			UIButtonExtended btnScript=btnObj.GetComponent<UIButtonExtended>();
			GameObject _Background=btnObj.transform.Find("Background").gameObject;
			UISprite _sprite=_Background.GetComponent<UISprite>();
				if (buttonKind==1){
					
					// Parsing the name gives back i, so each button is compared by its number.
					if (canClickLevelNum<int.Parse(buttonName))
			    	{
						
						_sprite.spriteName=button_sprite_normal[1].name;
						btnScript.normalSprite=button_sprite_normal[1].name;
						btnScript.hoverSprite=button_sprite_normal[1].name;
						btnScript.pressedSprite=button_sprite_normal[1].name;
						btnScript.disabledSprite=button_sprite_normal[1].name;
					
			    	}
			    	else
			    	{
						_sprite.spriteName=button_sprite_normal[0].name;
						btnScript.normalSprite=button_sprite_normal[0].name;
						btnScript.hoverSprite=button_sprite_normal[0].name;
						btnScript.pressedSprite=button_sprite_normal[0].name;
						btnScript.disabledSprite=button_sprite_normal[0].name;
			    	}
					
					
				}
				else if (buttonKind==2)
				{
					
					if (canClickLevelNum<int.Parse(buttonName))
			    	{
						_sprite.spriteName=button_sprite_boss[1].name;
						btnScript.normalSprite=button_sprite_boss[1].name;
						btnScript.hoverSprite=button_sprite_boss[1].name;
						btnScript.pressedSprite=button_sprite_boss[1].name;
						btnScript.disabledSprite=button_sprite_boss[1].name;
			    	}
			    	else
					{
						_sprite.spriteName=button_sprite_boss[0].name;
						btnScript.normalSprite=button_sprite_boss[0].name;
						btnScript.hoverSprite=button_sprite_boss[0].name;
						btnScript.pressedSprite=button_sprite_boss[0].name;
						btnScript.disabledSprite=button_sprite_boss[0].name;
					}
				
				}
		}
	}
}
