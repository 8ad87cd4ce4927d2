/*
 * Shows a level's saved stars on three sprites. Start loads the global data and only then calls
 * ShowStar. ShowStar reads the level_infos entry for the level given by the object's name and sets
 * each sprite to the full or the empty star according to the count in element 0 of that entry.
 */
using UnityEngine;
using GameDataEditor;

public class ScoreStarFromMemory : MonoBehaviour
{
    public Sprite fullStar;
    public Sprite emptyStar;
    public UISprite stars_1;
    public UISprite stars_2;
    public UISprite stars_3;
    GameDataEditor.GDEglobal_dataData data;
    // Use this for initialization
    void Start()
    {

        if (!GameDataEditor.GDEDataManager.Init("12Animal_data"))
        {
            Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
            return;
        }
        if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(GameDataEditor.GDEItemKeys.global_data_global_item, out data))
        {
            Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
            return;
        }

        ShowStar();
    }

    void ShowStar()
    {
        // The object's name must parse as an integer. Level N reads entry N - 1.
        int lv = int.Parse (gameObject.name);

        // For a level beyond the loaded list, the sprites keep whatever they already showed.
        if (data.level_infos.Count > (lv - 1)) { 
                    var node = data.level_infos [lv - 1];
                    int starNum = node [0];

            //这是有取到资料的时候的判断
            switch (starNum)
            {

                case 0:
                    stars_1.spriteName = emptyStar.name;
                    stars_2.spriteName = emptyStar.name;
                    stars_3.spriteName = emptyStar.name;
                    break;
                case 1:
                    stars_1.spriteName = fullStar.name;
                    stars_2.spriteName = emptyStar.name;
                    stars_3.spriteName = emptyStar.name;
                    break;
                case 2:
                    stars_1.spriteName = fullStar.name;
                    stars_2.spriteName = fullStar.name;
                    stars_3.spriteName = emptyStar.name;
                    break;
                case 3:
                    stars_1.spriteName = fullStar.name;
                    stars_2.spriteName = fullStar.name;
                    stars_3.spriteName = fullStar.name;
                    break;
                default:
                    break;
            }
        }
    }
}
