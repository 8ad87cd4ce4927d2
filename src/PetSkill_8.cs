/*
 * Handles the pet at level index 7 with two skills. Start always rolls a level-based chance to
 * fire skill 4 after three seconds, which takes three off the used moves; the first game with the
 * pet always fires. From level 5 it also shows SkillInfoBorder and checks every second whether the
 * total of all match counts has reached the level target, firing skill 6 once.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_8 : PetsFather {

	public GameManager gm;
	public GameObject SkillInfoBorder;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private int Skill_Triger_Probability;
	private bool Skill_Triger_Already;
	
	public PetSkillProduceInGame PSP;
	

	
	// Use this for initialization
	void Start () 
	{
		Skill_Triger_Probability = PetGameData.Pet8Skill_1[PetGameData.AllPetsLv[7]-1];
		// The roll happens before the level-5 check, so this pet gets the chance at every level.
		Skill_Step();
		
		if(PetGameData.AllPetsLv[7]>=5)
		{
			SkillInfoBorder.SetActive(true);
			Skill_Candy_Num = PetGameData.Pet8Skill_2[PetGameData.AllPetsLv[7]-1];
			SkillLabel.text = Skill_Candy_Num.ToString();
			StartCoroutine(PetSkillUpdate());
		}
	}
	
	public override void Skill_Step()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[7] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(7);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
		
		
	}
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(4);//PetSkill8,光波
	}
	
	int RemoveCandies()
	{
		int matchCountSum = 0;
		foreach(int i in gm.matchCount) 
		{
			matchCountSum+=i;
		}
		return matchCountSum;
	}
	
	IEnumerator PetSkillUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			// For example, a target of 200 with a total of 150 shows 50; Skill_Triger_Already
			// stops a second firing.
			if(RemoveCandies() >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(6);
				Skill_Booster();
			}
			else if(RemoveCandies() >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text =(Skill_Candy_Num - RemoveCandies()).ToString() ;
			}
		}
	}
	
	
	public override void Skill_Booster()
	{
		
	}
}
