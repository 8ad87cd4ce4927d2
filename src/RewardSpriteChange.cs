/*
 * Sets up one daily-reward slot on Awake. The object's name is read as a 1-based day, and that
 * day's isReward flag chooses between the two backgrounds and whether the Sprite child is shown.
 * The slot matching the current days value always gets Background 2 with the sprite hidden.
 */
using UnityEngine;
using GameDataEditor;

public class RewardSpriteChange : MonoBehaviour {
    private GameObject select;
    GameDataEditor.GDEdailyreward_default_dailyData rewardData;

	void Awake()
	{

        if (!GameDataEditor.GDEDataManager.Init("12Animal_data"))
        {
            Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
            return;
        }
        // If either load step fails, Awake returns before any child is changed.
        if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(GameDataEditor.GDEItemKeys.dailyreward_default_daily_rewardData, out rewardData))
        {
            Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
            return;
        }
        GameObject background1 = gameObject.transform.Find("Background 1").gameObject;
        GameObject background2 = gameObject.transform.Find("Background 2").gameObject;
		// The object's name must parse as an integer. A name of N reads isReward[N - 1].
		bool isReward =  rewardData.isReward[int.Parse(gameObject.name)-1];
		select = transform.Find("Sprite").gameObject;
		if(!isReward)
		{
            background1.SetActive(true);
            background2.SetActive(false);
			select.SetActive(false);
		}else
		{
            background1.SetActive(false);
            background2.SetActive(true);
			select.SetActive(true);
		}

		// days is compared 0-based, so the object named "3" matches days 2. This check runs last
		// and overrides the choice made above.
		if(int.Parse(gameObject.name)-1 == rewardData.days)
		{
            background1.SetActive(false);
            background2.SetActive(true);
			select.SetActive(false);
		}
	}
}
