/*
 * Runs two skills for the pet at level index 10. Every second it sums gm.matchCount over all
 * entries, shows how many matches are still needed, and fires skill 8 once when the sum reaches
 * the level's target. From level 5, Start also rolls a chance to fire skill 5 after three seconds;
 * the first game with the pet always fires.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_11 : PetsFather {

	public GameManager gm;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private int Skill_Triger_Probability;
	private bool Skill_Triger_Already;
	
	public PetSkillProduceInGame PSP;
	
	void Start () 
	{
		Skill_Candy_Num = PetGameData.Pet11Skill_1[PetGameData.AllPetsLv[10]-1];
		SkillLabel.text = Skill_Candy_Num.ToString();
		
		StartCoroutine(PetSkillUpdate());
		
		if(PetGameData.AllPetsLv[10]>=5)
		{
			Skill_Triger_Probability = PetGameData.Pet11Skill_2[PetGameData.AllPetsLv[10]-1];
			Skill_Step();
		}
	}
	
	/// <summary>
	/// Totals the matches across every entry of gm.matchCount; each check calls it up to three
	/// times.
	/// </summary>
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
			if(RemoveCandies() >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(8);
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
	
	/// <summary>
	/// FirstTakePet[10] of 0 forces the skill and FirstTakePetValue(10) marks it; after that, the
	/// skill fires only when the 1–100 roll is at most Skill_Triger_Probability.
	/// </summary>
	public override void Skill_Step()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[10] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(10);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
	}
	
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(5);
	}
}
