/*
 * Awards the level-clear coins on the win screen. Start picks a base amount from how many times
 * the level has been played. A coroutine then waits one second and, depending on the chosen pet,
 * either credits the base amount at once or flies a trail effect to the coin label. When the
 * iTween flight ends, ResetEffect starts UpdateCoinLabel, which counts the label up by the pet's
 * bonus and then credits base plus bonus in a single addConin_Count call. Coin_num is shared by
 * all these steps and ends as the total credited.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class GameWinAddCoinSkill : MonoBehaviour {

	public GameObject[] Pets;
	public UILabel GameWinCoin;
	public GameObject tuowei;
	private int Coin_num = 200;

	// Use this for initialization
	void Start ()
	{
		//给基础过关钱
		int count = GameData.LevelPlayTime;
		// The base drops with each replay: 200 on the first play, 50 on the second, 25 on the
		// third, and 20 for every other count, including any value below 1.
		if(count == 1)
		{
			Coin_num = 200;
		}
		else if(count == 2)
		{
			Coin_num = 50;
		}
		else if(count == 3)
		{
			Coin_num = 25;
		}
		else
		{
			Coin_num = 20;
		}
		StartCoroutine("LaterReward");
	}
	
	/// <summary>
	/// Pet IDs 3, 4, 6, 9 and 10 go to their bonus methods after the one-second wait; any other ID,
	/// including -1, credits only the base.
	/// </summary>
	IEnumerator LaterReward()
	{
		yield return new WaitForSeconds(1);
		if(PetGameData.current_click_pet_ID == 3)
		{
			Pet4();
		}
		else if(PetGameData.current_click_pet_ID == 4)
		{
			Pet5();
		}
		else if(PetGameData.current_click_pet_ID == 6)
		{
			Pet7();
		}
		else if(PetGameData.current_click_pet_ID == 9)
		{
			Pet9();
		}
		else if(PetGameData.current_click_pet_ID == 10)
		{
			Pet10();
		}
		else
		{
			// Without a pet bonus the base is shown and credited right away, and nothing adds to
			// it later.
			GameWinCoin.text = Coin_num.ToString();
			Singleton<GameDataManager>.Instance.addConin_Count(Coin_num);
		}
	}
	
	
	private void Pet4()
	{
		Pets[3].SetActive(true);
		tuowei.SetActive(true);
		// The bonus table is indexed by level minus one, so a level-1 pet reads entry 0; the
		// amount travels to ResetEffect as the iTween oncomplete parameter.
		int pet_coin = PetGameData.Pet4Skill[PetGameData.AllPetsLv[3]-1];
		iTween.MoveTo(tuowei,iTween.Hash("position",GameWinCoin.transform.position,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",pet_coin));
	}
	
	private void Pet5()//额外金币Pet_1
	{
		Pets[4].SetActive(true);
		tuowei.SetActive(true);
		int pet_coin = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[4]-1];
		iTween.MoveTo(tuowei,iTween.Hash("position",GameWinCoin.transform.position,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",pet_coin));
	}
	
	private void Pet7()//额外金币Pet_3
	{
		// The bonus flight needs level 5 or higher; below that only the base is shown and
		// credited, as with no pet.
		if(PetGameData.AllPetsLv[6]>=5)
		{
			Pets[6].SetActive(true);
			tuowei.SetActive(true);
			int pet_coin = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[6]-1];
			iTween.MoveTo(tuowei,iTween.Hash("position",GameWinCoin.transform.position,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",pet_coin));  
		}
		else
		{
			GameWinCoin.text = Coin_num.ToString();
			Singleton<GameDataManager>.Instance.addConin_Count(Coin_num);
		}
	}
	
	private void Pet9()//额外金币Pet_4
	{
		// Level 5 or higher is needed for the flight and bonus; otherwise only the base is paid.
		if(PetGameData.AllPetsLv[9]>=5)
		{
			Pets[9].SetActive(true);
			tuowei.SetActive(true);
			int pet_coin = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[9]-1];
			iTween.MoveTo(tuowei,iTween.Hash("position",GameWinCoin.transform.position,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",pet_coin));  
		}
		else
		{
			GameWinCoin.text = Coin_num.ToString();
			Singleton<GameDataManager>.Instance.addConin_Count(Coin_num);
		}
	}
	
	private void Pet10()//额外金币Pet_5
	{
		// This pet needs level 8 before its bonus applies; below that only the base is paid.
		if(PetGameData.AllPetsLv[10]>=8)
		{
			Pets[10].SetActive(true);
			tuowei.SetActive(true);
			int pet_coin = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[10]-1];
			iTween.MoveTo(tuowei,iTween.Hash("position",GameWinCoin.transform.position,"speed",1.5f,"easetype",iTween.EaseType.easeOutQuad,"oncomplete",("ResetEffect"),"oncompletetarget",this.gameObject,"oncompleteparams",pet_coin));  
		}
		else
		{
			GameWinCoin.text = Coin_num.ToString();
			Singleton<GameDataManager>.Instance.addConin_Count(Coin_num);
		}
	}
	

	
	/// <summary>
	/// Called by iTween when the trail reaches the coin label; it hides the trail and starts the
	/// count-up with the bonus carried from the flight.
	/// </summary>
	private void ResetEffect(int pet_coin)
	{
		tuowei.SetActive(false);
		StartCoroutine(UpdateCoinLabel(pet_coin));
	}
	
	
	IEnumerator UpdateCoinLabel(int pet_coin)
	{
		// Adds one coin per step and yields on every third step (i = 0, 3, 6 …), so a bonus of 30
		// takes ten short waits. Coin_num already holds the base, so base 200 plus bonus 30 shows
		// 201 through 230.
		for(int i=0;i<pet_coin;i++)
		{
			Coin_num++;
			GameWinCoin.text = Coin_num.ToString();
			if(i%3 == 0)
				yield return new WaitForSeconds(0.001f);
		}
		
		// Base and bonus are credited together only once the count-up has finished.
		Singleton<GameDataManager>.Instance.addConin_Count(Coin_num);

		
	}
}
