/*
 * Shows the current level's star count by toggling three star objects. Start loads the global
 * data. Update, every sixth frame, takes the level number from GameDataManager, reads element 0 of
 * that level's level_infos entry and activates that many stars in order. A level beyond the list
 * hides all three.
 */
using UnityUtilityBelt;
using UnityEngine;
using GameDataEditor;

public class StarsManager : MonoBehaviour {
    public GameObject stars_1;
    public GameObject stars_2;
    public GameObject stars_3;
    GameDataEditor.GDEglobal_dataData data;
	// Use this for initialization
	void Start () {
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
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshes only every sixth frame, so a level change appears up to five frames late.
        if (Time.frameCount % 6 == 0)
        {
            int lv = Singleton<GameDataManager>.Instance.getLevelNumber();
            // Level N reads entry N - 1.
            if (data.level_infos.Count > (lv - 1))
            {
                var node = data.level_infos[lv - 1];
                int starNum = node[0];
                // Counts outside 0 to 3 fall to the default case and leave the three objects
                // unchanged.
                switch (starNum)
                {

                    case 0:
                        stars_1.SetActive(false);
                        stars_2.SetActive(false);
                        stars_3.SetActive(false);
                        break;
                    case 1:
                        stars_1.SetActive(true);
                        stars_2.SetActive(false);
                        stars_3.SetActive(false);
                        break;
                    case 2:
                        stars_1.SetActive(true);
                        stars_2.SetActive(true);
                        stars_3.SetActive(false);
                        break;
                    case 3:
                        stars_1.SetActive(true);
                        stars_2.SetActive(true);
                        stars_3.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                stars_1.SetActive(false);
                stars_2.SetActive(false);
                stars_3.SetActive(false);
            }
        }
    }
}
