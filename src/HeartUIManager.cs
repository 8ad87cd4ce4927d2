/*
 * Counts down heart refills and updates the heart labels. Every sixth frame, below maxLife it runs
 * the timer; at maxLife it stores "0" as the start time and shows "MAX". The start time is a
 * Unix-seconds stamp kept as a string in GameDataManager, and the first tick that finds "0" sets
 * it to now. Each added heart moves the stamp forward by one interval, so leftover seconds carry
 * over.
 */
using UnityEngine;
using GameDataEditor;
using System;

public class HeartUIManager : MonoBehaviour {
	private GDEglobal_dataData data;
	public UILabel heart_cd;
	public UILabel heart_num;

	void Start () 
	{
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
		heart_num.text=Singleton<GameDataManager>.Instance.getHeartNum().ToString();
	}

	void Update ()
	{
		if (Time.frameCount%6==0){
			if (Singleton<GameDataManager>.Instance.getHeartNum()<ConfigData.maxLife)
			{
				countHeartTime();
			}else 
			{
				Singleton<GameDataManager>.Instance.setHeartTime("0");
				heart_cd.text="MAX";
			}
		}
	}

	private void countHeartTime() 
	{
		long cur_time=GetTimeStamp();
		if (Singleton<GameDataManager>.Instance.getHeartTime().Equals("0"))
		{
			Singleton<GameDataManager>.Instance.setHeartTime(cur_time.ToString());
		}
		long secondsSinceStart=cur_time-long.Parse(Singleton<GameDataManager>.Instance.getHeartTime());
		int elapsed=Convert.ToInt32(secondsSinceStart);

		// With 3 hearts, the time to full is 600*(5-3)=1200 s; 250 s after the stamp, the label
		// shows the remaining 950 s as "15:50".
		int need_time=ConfigData.every_heart_need_time*(ConfigData.maxLife-Singleton<GameDataManager>.Instance.getHeartNum());
		string str=ConvertTime(elapsed,need_time);
		if (str.Equals("00:00")) 
		{
			heart_cd.text="MAX";
		}else 
		{
			heart_cd.text=str;
		}
		// The test is strictly greater, so at exactly 600 s nothing is added yet. At most one
		// heart is added per call, so after a long absence hearts return one tick at a time.
		if (elapsed>ConfigData.every_heart_need_time)
		{
			AddOneHeart();
		}
	}

	private void AddOneHeart()
	{
		if (Singleton<GameDataManager>.Instance.getHeartNum()<ConfigData.maxLife)
		{
			Singleton<GameDataManager>.Instance.setHeartNum(Singleton<GameDataManager>.Instance.getHeartNum()+1);
			Singleton<GameDataManager>.Instance.setHeartTime((long.Parse(Singleton<GameDataManager>.Instance.getHeartTime())+ConfigData.every_heart_need_time).ToString());
			heart_num.text=Singleton<GameDataManager>.Instance.getHeartNum().ToString();
		}
	}
		
	public long GetTimeStamp() 
	{
		//GetTime
		return Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
		
	}
		
	public string ConvertTime(int elapsed,int need_time) 
	{
		string result;
		int needTime=need_time-elapsed;
		string m="0";
		string s="0";
		// A negative remainder leaves both parts at "0", giving "00:00", which countHeartTime
		// shows as "MAX"; 65 s gives "01:05".
		if (needTime>=0) 
		{
			m=(needTime/60).ToString();
			s=(needTime%60).ToString();
		}
		if (int.Parse(m)<10) 
		{
			m="0"+m;
		}
		if (int.Parse(s)<10) 
		{
			s="0"+s;
		}
		result=m+":"+s;
		return result;
	}


	private void subtractHeart()
	{
		Singleton<GameDataManager>.Instance.setHeartNum(Singleton<GameDataManager>.Instance.getHeartNum()-1);
		heart_num.text=Singleton<GameDataManager>.Instance.getHeartNum().ToString();
		Commondata.coin_count--;
		// Starts the timer only if none is running, so spending a heart from full begins the
		// countdown at that moment.
		if (Singleton<GameDataManager>.Instance.getHeartTime()=="0")
		{
			Singleton<GameDataManager>.Instance.setHeartTime(GetTimeStamp().ToString());
		}
	}

}
