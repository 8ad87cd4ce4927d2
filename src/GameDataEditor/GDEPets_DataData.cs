/*
 * Holds one pet data entry: the current pet id as a change-tracked property and five integer lists
 * as public fields. The id setter writes to GDEDataManager on its own, while each list is written
 * only when its Set_ method is called, so code that edits a list in place must call that method to
 * store the edit. LoadFromDict reads the dictionary values and then LoadFromSavedData replaces
 * them with saved values, passing the dictionary values as fallbacks. Each stored name is _key +
 * "_" + the field key, so _key must be set before any set or reset.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
public class GDEPets_DataData : IGDEData
{
	int _currentPetId;
	public List<int> petUpdateLvNeedCoin;
	public List<int> allPetsLv;
	public List<int> petUnlockOrNot;
	public List<int> Skills;
	public List<int> FirstTakePet;
public GDEPets_DataData()
	{
		_key = string.Empty;
	}

public GDEPets_DataData(string key)
	{
		_key = key;
	}
	/// <summary>
	/// These strings serve both as dictionary keys and as suffixes of saved names: with _key
	/// "PetsDatas", currentPetIdKey gives "PetsDatas_currentPetId".
	/// </summary>
	static string currentPetIdKey = "currentPetId";
	static string petUpdateLvNeedCoinKey = "petUpdateLvNeedCoin";
	static string allPetsLvKey = "allPetsLv";
	static string petUnlockOrNotKey = "petUnlockOrNot";
	static string SkillsKey = "Skills";
	static string FirstTakePetKey = "FirstTakePet";
public int currentPetId
	{
		get
		{
			return _currentPetId;
		}
		set
		{
			// An unchanged id makes no SetInt call.
			if(_currentPetId != value)
			{
				_currentPetId = value;
				GDEDataManager.SetInt(_key + "_" + currentPetIdKey, _currentPetId );
			}
		}
	}
	/// <summary>
	/// Stores the list as it is now; later edits to petUpdateLvNeedCoin are not stored until this
	/// runs again.
	/// </summary>
	public void Set_petUpdateLvNeedCoin()
	{
		GDEDataManager.SetIntList(_key + "_" + petUpdateLvNeedCoinKey, petUpdateLvNeedCoin );
	}
	public void Set_allPetsLv()
	{
		GDEDataManager.SetIntList(_key + "_" + allPetsLvKey, allPetsLv );
	}
	public void Set_petUnlockOrNot()
	{
		GDEDataManager.SetIntList(_key + "_" + petUnlockOrNotKey, petUnlockOrNot );
	}
	public void Set_Skills()
	{
		GDEDataManager.SetIntList(_key + "_" + SkillsKey, Skills );
	}
	public void Set_FirstTakePet()
	{
		GDEDataManager.SetIntList(_key + "_" + FirstTakePetKey, FirstTakePet );
	}

	public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
	{
		_key = dataKey;
		// A null dictionary leaves every field as it was and goes straight to the saved-data
		// lookup.
		if (null == dict) 
		{
			LoadFromSavedData(dataKey);
			return;
		}

		// Out arguments: each call assigns its field whether or not the key is found.
		dict.TryGetInt(currentPetIdKey, out _currentPetId );
		dict.TryGetIntList(petUpdateLvNeedCoinKey, out petUpdateLvNeedCoin );
		dict.TryGetIntList(allPetsLvKey, out allPetsLv );
		dict.TryGetIntList(petUnlockOrNotKey, out petUnlockOrNot );
		dict.TryGetIntList(SkillsKey, out Skills );
		dict.TryGetIntList(FirstTakePetKey, out FirstTakePet );

		// Runs after the dictionary reads, so any saved value replaces the dictionary one.
		LoadFromSavedData(dataKey);
	}

	public override void LoadFromSavedData(string dataKey)
	{
		_key = dataKey;
		_currentPetId = GDEDataManager.GetInt( _key + "_" + currentPetIdKey, _currentPetId);
		petUpdateLvNeedCoin = GDEDataManager.GetIntList( _key + "_" + petUpdateLvNeedCoinKey, petUpdateLvNeedCoin);
		allPetsLv = GDEDataManager.GetIntList( _key + "_" + allPetsLvKey, allPetsLv);
		petUnlockOrNot = GDEDataManager.GetIntList( _key + "_" + petUnlockOrNotKey, petUnlockOrNot);
		Skills = GDEDataManager.GetIntList( _key + "_" + SkillsKey, Skills);
		FirstTakePet = GDEDataManager.GetIntList( _key + "_" + FirstTakePetKey, FirstTakePet);
	}

	public void Reset_currentPetId()
	{
		// Restores the default for this one key, then rereads only that field from the entry's
		// dictionary, leaving the other five fields untouched.
		GDEDataManager.ResetToDefault( _key, currentPetIdKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetInt(currentPetIdKey, out _currentPetId );
	}

	public void Reset_petUpdateLvNeedCoin()
	{
		GDEDataManager.ResetToDefault( _key, petUpdateLvNeedCoinKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(petUpdateLvNeedCoinKey, out petUpdateLvNeedCoin );
	}

	public void Reset_allPetsLv()
	{
		GDEDataManager.ResetToDefault( _key, allPetsLvKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(allPetsLvKey, out allPetsLv );
	}

	public void Reset_petUnlockOrNot()
	{
		GDEDataManager.ResetToDefault( _key, petUnlockOrNotKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(petUnlockOrNotKey, out petUnlockOrNot );
	}

	public void Reset_Skills()
	{
		GDEDataManager.ResetToDefault( _key, SkillsKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(SkillsKey, out Skills );
	}

	public void Reset_FirstTakePet()
	{
		GDEDataManager.ResetToDefault( _key, FirstTakePetKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		dict.TryGetIntList(FirstTakePetKey, out FirstTakePet );
	}

	public void ResetAll()
	{
		GDEDataManager.ResetToDefault( _key, currentPetIdKey );
		GDEDataManager.ResetToDefault( _key, petUpdateLvNeedCoinKey );
		GDEDataManager.ResetToDefault( _key, allPetsLvKey );
		GDEDataManager.ResetToDefault( _key, petUnlockOrNotKey );
		GDEDataManager.ResetToDefault( _key, SkillsKey );
		GDEDataManager.ResetToDefault( _key, FirstTakePetKey );
		Dictionary<string,object> dict;
		GDEDataManager.Get( _key, out dict );
		// Reloads all six fields the same way as a first load.
		LoadFromDict( _key, dict );
	}

}
}
