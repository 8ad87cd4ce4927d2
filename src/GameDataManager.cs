/*
 * Loads four GameDataEditor records when the singleton is built and copies their values into the
 * static classes that gameplay code reads: PropertyData, Commondata, PetGameData, GameData and
 * Guidedata. Most mutators change a record field and its static copy together, so the two hold the
 * same value. Pet and mission array edits are followed by the record's Set_ call. The PlayerPrefs
 * level is kept apart from the records' level_num. cleanAllData resets every record and reloads
 * the static copies.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;



public class GameDataManager : Singleton<GameDataManager>{

	private GameDataEditor.GDEglobal_dataData data;
	private GameDataEditor.GDEPets_DataData Petdata;

	private GameDataEditor.GDEGuide_DataData guidedata;
	private GameDataEditor.GDEMission_dataData MissionData;
	public static int banner_id;

	
	/// <summary>
	/// Init loads the named data set, then each record is fetched by its item key. Any failure logs
	/// and returns before initData, so the static copies are left unfilled and later records are
	/// not read.
	/// </summary>
	public GameDataManager()
	{
		if (!GameDataEditor.GDEDataManager.Init("12Animal_data", false))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			
			return;
		}
		if (!GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GameDataEditor.GDEglobal_dataData>(GameDataEditor.GDEDataManager.DataDictionary, GameDataEditor.GDEItemKeys.global_data_global_item, out data))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		if (!GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GameDataEditor.GDEPets_DataData>(GameDataEditor.GDEDataManager.DataDictionary, GameDataEditor.GDEItemKeys.Pets_Data_PetsDatas, out Petdata))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		if (!GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GameDataEditor.GDEGuide_DataData>(GameDataEditor.GDEDataManager.DataDictionary, GameDataEditor.GDEItemKeys.Guide_Data_GuideDatas, out guidedata))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		if (!GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GameDataEditor.GDEMission_dataData>(GameDataEditor.GDEDataManager.DataDictionary, GameDataEditor.GDEItemKeys.Mission_data_Get_Mission_Reward, out MissionData))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}

		initData();
	}

	/// <summary>
	/// Copies the loaded records into the static classes. It runs from the constructor and again
	/// from cleanAllData after the resets. current_click_pet_ID and current_show_pet_id both start
	/// from the stored currentPetId.
	/// </summary>
	void initData(){
		

		PropertyData.property_num_one=data.property_num_one;
		PropertyData.property_num_nine=data.property_num_nine;
		PropertyData.property_num_h=data.property_num_h;
		PropertyData.property_num_v=data.property_num_v;
		PropertyData.property_num_ref=data.property_ref;
		
		Commondata.coin_count=data.coin_count;
		Commondata.HeartNumber=data.heart_num;

		PetGameData.current_click_pet_ID=Petdata.currentPetId;
		PetGameData.current_show_pet_id=Petdata.currentPetId;
		PetGameData.AllPetsLv=Petdata.allPetsLv;
		PetGameData.PetUnlockOrNot=Petdata.petUnlockOrNot;
		PetGameData.PetUpdateLvNeedCoin=Petdata.petUpdateLvNeedCoin;
		PetGameData.FirstTakePet=Petdata.FirstTakePet;
		GameData.Music_state=data.isMusicOn;
		GameData.Sound_state=data.isSoundOn;

		GameData.GetMissionReward=MissionData.GetMissionReward;
		GameData.MissionLockOrNot=MissionData.MissionLockOrNot;
		

		Guidedata.guide_and_level=guidedata.guide_level;
		Guidedata.guide_is_select_cookit=guidedata.guide_select_cookit;
		Guidedata.guide_is_select_snow=guidedata.guide_select_snow;
		Guidedata.guide_is_select_spin=guidedata.guide_select_spin;
		

		GameData.level_infos = data.level_infos;
		
	}

	/// <summary>
	/// Adds num, which may be negative, and floors the result at zero before mirroring it: 2 plus
	/// -5 gives -3, stored as 0. The four methods below follow the same pattern for their own
	/// counters.
	/// </summary>
	public void addPropertyNumOne(int num){
		data.property_num_one += num;
		if(data.property_num_one < 0){
			data.property_num_one= 0;
		}
		PropertyData.property_num_one=data.property_num_one;
	}

	public void addPropertyNumNine(int num){
		data.property_num_nine += num;
		if(data.property_num_nine<0){
			data.property_num_nine=0;
		}
		PropertyData.property_num_nine=data.property_num_nine;
	}
	public void addPropertyNumH(int num){
		data.property_num_h += num;
		if(data.property_num_h<0){
			data.property_num_h=0;
		}
		PropertyData.property_num_h=data.property_num_h;
	}

	public void addPropertyNumV(int num){
		data.property_num_v += num;
		if(data.property_num_v<0){
			data.property_num_v=0;
		}
		PropertyData.property_num_v=data.property_num_v;
	}

	public void addPropertyNumRef(int num){
		data.property_ref += num;
		if(data.property_ref<0){
			data.property_ref=0;
		}
		PropertyData.property_num_ref=data.property_ref;
	}

	/// <summary>
	/// No floor is applied here; the buy methods in PropertyBoom check coin_count before passing a
	/// negative amount.
	/// </summary>
	public void addConin_Count(int num){
		data.coin_count += num;
		Commondata.coin_count=data.coin_count;
	}
	

	/// <summary>
	/// Reads the level from PlayerPrefs under ConfigData.level_name and returns 0 when nothing is
	/// saved. This value is separate from data.level_num, which getCurrentLevelNum uses.
	/// </summary>
	public int getLevelNumber(){

		int level = PlayerPrefs.GetInt(ConfigData.level_name,0);
		return level;
	}
	

	public void setLevelNumber(int level){
		PlayerPrefs.SetInt(ConfigData.level_name, level);
	}
	
	/// <summary>
	/// Only the click id and the record change; current_show_pet_id keeps its value.
	/// </summary>
	public void SetCurrentPetId(int PetID){
		PetGameData.current_click_pet_ID=PetID;
		Petdata.currentPetId=PetID;
	}

	/// <summary>
	/// Levels are capped at 10: a pet at 9 goes to 10, while a pet already at 10 is left unchanged
	/// and Set_allPetsLv is not called.
	/// </summary>
	public void ChangePetLevel(int PetID){
		if(PetGameData.AllPetsLv[PetID]<10){
			PetGameData.AllPetsLv[PetID]+=1;
			Petdata.Set_allPetsLv();
		}
	}

	public void FirstTakePetValue(int PetId){
		PetGameData.FirstTakePet[PetId]=1;
		Petdata.FirstTakePet[PetId]=1;
		Petdata.Set_FirstTakePet();


	}
		
	public void BuyPets(int PetID){
		PetGameData.PetUnlockOrNot[PetID]=1;
		Petdata.Set_petUnlockOrNot();
	}

	public void ChangeMusicState(bool Music_state){
		data.isMusicOn=Music_state;
		GameData.Music_state=Music_state;
	}
	public void ChangeSoundState(bool Sound_state){
		data.isSoundOn=Sound_state;
		GameData.Sound_state=Sound_state;
	}


	public void setHeartNum(int num){
		data.heart_num = num;
		Commondata.HeartNumber=num;
	}
	public void decrHeartNum(){
		data.heart_num--;
		Commondata.HeartNumber--;
	}
	public int getHeartNum(){
		return data.heart_num;
	}

	public void setHeartTime(string time){
		data.heart_time = time;
	}
	public string getHeartTime(){
		return data.heart_time;
	}


	public void ChangeLevelLCookit(bool seen){
		guidedata.guide_select_cookit = seen;
		Guidedata.guide_is_select_cookit=seen;

	}
	
	public void ChangeLevelLSnow(bool seen){
		guidedata.guide_select_snow = seen;
		Guidedata.guide_is_select_snow=seen;
		
	}
	
	public void ChangeLevelLSpin(bool seen){
		guidedata.guide_select_spin = seen;
		Guidedata.guide_is_select_spin=seen;
	}

	public void ChangeGuideLevelgameL(int level){
		guidedata.guide_level=level;
		Guidedata.guide_and_level=level;
	}

	//得到现在的关卡数
	public int getCurrentLevelNum(){
		// level_num is zero-based, so a stored 0 reports level 1.
		return data.level_num+1;
	}

	public void setLevelNum(int num){
		data.level_num=num;
	}


	//解锁任务
	public void UnlockMission(int MissionNum,int islock){
		// islock is written as given to both arrays, so the same call can lock or unlock;
		// MissionNum must be a valid index.
		GameData.MissionLockOrNot[MissionNum]=islock;
		MissionData.MissionLockOrNot[MissionNum]=islock;
		MissionData.Set_MissionLockOrNot();
	}

	//领取任务
	public void GetMission(int MissionNum){
		GameData.GetMissionReward[MissionNum]=1;
		MissionData.GetMissionReward[MissionNum]=1;
		MissionData.Set_GetMissionReward();
	}

	//得到某一关的星星数量
	public int getLevelStars(int level){
		int stars;
		// level is one-based: level 3 reads level_infos[2][0] when the list has at least three
		// entries, and level 4 with three entries yields 0 stars.
		if(GameData.level_infos .Count>level-1){
			stars=GameData.level_infos[level-1][0];
		}else{
			stars=0;
		}

		return stars;
	}
	//清除所有数据
	public void cleanAllData(){
		
		// All four records are reset before initData, so the static copies pick up the reset
		// values; the PlayerPrefs level is zeroed separately by setLevelNumber.
		data.ResetAll();
		Petdata.ResetAll ();
		guidedata.ResetAll();
		MissionData.ResetAll();
		initData();
		setLevelNumber(0);
	}


}
