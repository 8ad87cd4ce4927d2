/*
 * Holds four guide settings (three flags and a level) for one data entry and mirrors each change
 * into GDEDataManager under a name built as _key + "_" + the field key. Values arrive through
 * LoadFromDict, which reads the dictionary first and then lets LoadFromSavedData replace them with
 * saved values, passing the dictionary values as the fallback argument. The Reset methods ask the
 * manager to restore defaults, then read the entry's dictionary back into the fields. _key must be
 * set, by a constructor or a load, before any setter or reset runs, since every stored name
 * depends on it.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
public class GDEGuide_DataData : IGDEData
{
	/// <summary>
	/// Backing fields; assigning them directly bypasses the setters and writes nothing to
	/// GDEDataManager.
	/// </summary>
	bool _guide_select_cookit;
	bool _guide_select_snow;
	bool _guide_select_spin;
	int _guide_level;
public GDEGuide_DataData()
	{
		_key = string.Empty;
	}

public GDEGuide_DataData(string key)
	{
		_key = key;
	}
	/// <summary>
	/// Each static string is both the dictionary key and the suffix of the saved name; for _key
	/// "GuideDatas", guide_levelKey gives "GuideDatas_guide_level".
	/// </summary>
	static string guide_select_cookitKey = "guide_select_cookit";
	static string guide_select_snowKey = "guide_select_snow";
	static string guide_select_spinKey = "guide_select_spin";
	static string guide_levelKey = "guide_level";
public bool guide_select_cookit
	{
		get
		{
			return _guide_select_cookit;
		}
		set
		{
			// Only a changed value is written, so assigning the same value again makes no SetBool
			// call.
			if(_guide_select_cookit != value)
			{
				_guide_select_cookit = value;
				GDEDataManager.SetBool(_key + "_" + guide_select_cookitKey, _guide_select_cookit );
			}
		}
	}
public bool guide_select_snow
	{
		get
		{
			return _guide_select_snow;
		}
		set
		{
			if(_guide_select_snow != value)
			{
				_guide_select_snow = value;
				GDEDataManager.SetBool(_key + "_" + guide_select_snowKey, _guide_select_snow );
			}
		}
	}
public bool guide_select_spin
	{
		get
		{
			return _guide_select_spin;
		}
		set
		{
			if(_guide_select_spin != value)
			{
				_guide_select_spin = value;
				GDEDataManager.SetBool(_key + "_" + guide_select_spinKey, _guide_select_spin );
			}
		}
	}
public int guide_level
	{
		get
		{
			return _guide_level;
		}
		set
		{
			if(_guide_level != value)
			{
				_guide_level = value;
				GDEDataManager.SetInt(_key + "_" + guide_levelKey, _guide_level );
			}
		}
	}

public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
	{
		_key = dataKey;
		// With no dictionary, the fields keep their current values as fallbacks for the saved-data
		// lookup.
		if (null == dict) 
		{
			LoadFromSavedData(dataKey);
			return;
		}

		// These are out arguments, so each call assigns its field whether or not the key is
		// present.
		dict.TryGetBool(guide_select_cookitKey, out _guide_select_cookit );
		dict.TryGetBool(guide_select_snowKey, out _guide_select_snow );
		dict.TryGetBool(guide_select_spinKey, out _guide_select_spin );
		dict.TryGetInt(guide_levelKey, out _guide_level );

		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		_guide_select_cookit = GDEDataManager.GetBool( _key + "_" + guide_select_cookitKey, _guide_select_cookit);
		_guide_select_snow = GDEDataManager.GetBool( _key + "_" + guide_select_snowKey, _guide_select_snow);
		_guide_select_spin = GDEDataManager.GetBool( _key + "_" + guide_select_spinKey, _guide_select_spin);
		_guide_level = GDEDataManager.GetInt( _key + "_" + guide_levelKey, _guide_level);
	}

	public void Reset_guide_select_cookit()
	{
		GDEDataManager.ResetToDefault( _key, guide_select_cookitKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetBool(guide_select_cookitKey, out _guide_select_cookit );
	}

	public void Reset_guide_select_snow()
	{
		GDEDataManager.ResetToDefault( _key, guide_select_snowKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetBool(guide_select_snowKey, out _guide_select_snow );
	}

	public void Reset_guide_select_spin()
	{
		GDEDataManager.ResetToDefault( _key, guide_select_spinKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetBool(guide_select_spinKey, out _guide_select_spin );
	}

	public void Reset_guide_level()
	{
		GDEDataManager.ResetToDefault( _key, guide_levelKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetInt(guide_levelKey, out _guide_level );
	}

	public void ResetAll()
	{
		GDEDataManager.ResetToDefault( _key, guide_select_cookitKey );
		GDEDataManager.ResetToDefault( _key, guide_select_snowKey );
		GDEDataManager.ResetToDefault( _key, guide_select_spinKey );
		GDEDataManager.ResetToDefault( _key, guide_levelKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		// Reloads all four fields through the same dictionary-then-saved path as a normal load.
		LoadFromDict( _key, dict );
	}

}
}
