/*
 * Holds two integer lists for one mission data entry and stores them in GDEDataManager under _key
 * + "_" + the list key. Unlike property-backed fields, the lists are public and have no change
 * tracking, so an edit to either list is written only when the matching Set_ method is called.
 * Loading reads the dictionary first and then the saved lists, with the dictionary lists passed as
 * fallbacks.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
public class GDEMission_dataData : IGDEData
{
	public List<int> GetMissionReward;
	public List<int> MissionLockOrNot;
public GDEMission_dataData()
	{
		_key = string.Empty;
	}

public GDEMission_dataData(string key)
	{
		_key = key;
	}
	static string GetMissionRewardKey = "GetMissionReward";
	static string MissionLockOrNotKey = "MissionLockOrNot";
	/// <summary>
	/// Writes the whole current list, so call it after each change to GetMissionReward.
	/// </summary>
	public void Set_GetMissionReward()
	{
		GDEDataManager.SetIntList(_key + "_" + GetMissionRewardKey, GetMissionReward );
	}
	public void Set_MissionLockOrNot()
	{
		GDEDataManager.SetIntList(_key + "_" + MissionLockOrNotKey, MissionLockOrNot );
	}

	public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
	{
		_key = dataKey;
		if (null == dict) 
		{
			LoadFromSavedData(dataKey);
			return;
		}

		dict.TryGetIntList(GetMissionRewardKey, out GetMissionReward );
		dict.TryGetIntList(MissionLockOrNotKey, out MissionLockOrNot );

		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		GetMissionReward = GDEDataManager.GetIntList( _key + "_" + GetMissionRewardKey, GetMissionReward);
		MissionLockOrNot = GDEDataManager.GetIntList( _key + "_" + MissionLockOrNotKey, MissionLockOrNot);
	}

	public void Reset_GetMissionReward()
	{
		GDEDataManager.ResetToDefault( _key, GetMissionRewardKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(GetMissionRewardKey, out GetMissionReward );
	}

	public void Reset_MissionLockOrNot()
	{
		GDEDataManager.ResetToDefault( _key, MissionLockOrNotKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(MissionLockOrNotKey, out MissionLockOrNot );
	}

	public void ResetAll()
	{
		GDEDataManager.ResetToDefault( _key, GetMissionRewardKey );
		GDEDataManager.ResetToDefault( _key, MissionLockOrNotKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		// Reloads both lists through the dictionary-then-saved path after the defaults are
		// restored.
		LoadFromDict( _key, dict );
	}

}
}
