/*
 * Holds one daily reward entry: three integers (day, days, year) behind change-tracked properties
 * and a public list of bool flags. Each property setter writes a changed value to GDEDataManager
 * under _key + "_" + its key, while the isReward list is written only when Set_isReward is called.
 * Loading takes dictionary values first and lets saved values replace them, and the Reset methods
 * restore defaults and reread from the entry's dictionary.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
public class GDEdailyreward_default_dailyData : IGDEData
{
	int _day;
	int _days;
	int _year;
	/// <summary>
	/// Edits to this list, such as flipping one flag, are stored only by a later Set_isReward call.
	/// </summary>
	public List<bool> isReward;
	/// <summary>
	/// The setter writes only when the value changes; dayKey is declared further down, which C#
	/// allows for static fields.
	/// </summary>
	public int day
	{
		get
		{
			return _day;
		}
		set
		{
			if(_day != value)
			{
				_day = value;
				GDEDataManager.SetInt(_key + "_" + dayKey, _day );
			}
		}
	}
public int days
	{
		get
		{
			return _days;
		}
		set
		{
			if(_days != value)
			{
				_days = value;
				GDEDataManager.SetInt(_key + "_" + daysKey, _days );
			}
		}
	}
public int year
	{
		get
		{
			return _year;
		}
		set
		{
			if(_year != value)
			{
				_year = value;
				GDEDataManager.SetInt(_key + "_" + yearKey, _year );
			}
		}
	}
public GDEdailyreward_default_dailyData()
	{
		_key = string.Empty;
	}

public GDEdailyreward_default_dailyData(string key)
	{
		_key = key;
	}
	static string dayKey = "day";
	static string daysKey = "days";
	static string yearKey = "year";
	static string isRewardKey = "isReward";
	public void Set_isReward()
	{
		GDEDataManager.SetBoolList(_key + "_" + isRewardKey, isReward );
	}

	public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
	{
		_key = dataKey;
		// With no dictionary, the current field values serve as fallbacks for the saved-data read.
		if (null == dict) 
		{
			LoadFromSavedData(dataKey);
			return;
		}

		dict.TryGetInt(dayKey, out _day );
		dict.TryGetInt(daysKey, out _days );
		dict.TryGetInt(yearKey, out _year );
		dict.TryGetBoolList(isRewardKey, out isReward );

		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		_day = GDEDataManager.GetInt( _key + "_" + dayKey, _day);
		_days = GDEDataManager.GetInt( _key + "_" + daysKey, _days);
		_year = GDEDataManager.GetInt( _key + "_" + yearKey, _year);
		isReward = GDEDataManager.GetBoolList( _key + "_" + isRewardKey, isReward);
	}

	public void Reset_day()
	{
		GDEDataManager.ResetToDefault( _key, dayKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		// Rereads just day from the entry's dictionary after its default is restored.
		dict.TryGetInt(dayKey, out _day );
	}

	public void Reset_days()
	{
		GDEDataManager.ResetToDefault( _key, daysKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetInt(daysKey, out _days );
	}

	public void Reset_year()
	{
		GDEDataManager.ResetToDefault( _key, yearKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetInt(yearKey, out _year );
	}

	public void Reset_isReward()
	{
		GDEDataManager.ResetToDefault( _key, isRewardKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetBoolList(isRewardKey, out isReward );
	}

	public void ResetAll()
	{
		GDEDataManager.ResetToDefault( _key, dayKey );
		GDEDataManager.ResetToDefault( _key, daysKey );
		GDEDataManager.ResetToDefault( _key, yearKey );
		GDEDataManager.ResetToDefault( _key, isRewardKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		LoadFromDict( _key, dict );
	}

}
}
