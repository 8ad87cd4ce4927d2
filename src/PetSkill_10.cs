/*
 * Runs two skills for the pet at level index 9. A coroutine checks every second whether
 * gm.matchCount[3] has reached the level's target, shows the remainder on SkillLabel, and fires
 * skill 5 through PetSkillProduceInGame once the target is met. From level 8, Start also rolls a
 * chance to fire skill 7 three seconds in.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_10 : PetsFather {

	public GameManager gm;
	public WinningConditions WC;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private bool Skill_Triger_Already;
	private int Skill_Triger_Probability;
	
	
	public PetSkillProduceInGame PSP;
	
	void Start ()
	{
		Skill_Candy_Num = PetGameData.Pet10Skill_1[PetGameData.AllPetsLv[9]-1];
		SkillLabel.text = Skill_Candy_Num.ToString();
		
		StartCoroutine(PetSkillUpdate());
		
		if(PetGameData.AllPetsLv[9]>=8)
		{
			Skill_Triger_Probability = PetGameData.Pet10Skill_3[PetGameData.AllPetsLv[9]-1];
			Skill_Wipe();
		}
	}
	
	IEnumerator PetSkillUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			// Skill_Triger_Already allows a single firing, after which the label stays at 0. For
			// example, a target of 40 with 25 matched shows 15.
			if(gm.matchCount[3] >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(5);
				Skill_Step();
			}
			else if(gm.matchCount[3] >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text = (Skill_Candy_Num - gm.matchCount[3]).ToString();
			}
			
		}
	}
	
	public override void Skill_Step()
	{
		
	}
	
	/// <summary>
	/// The first game with this pet always fires, and FirstTakePetValue(9) records that. Later, a
	/// roll of 1 to 100 fires when it is at most the probability, so 30 fires 30% of the time.
	/// </summary>
	public override void Skill_Wipe()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[9] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(9);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
		
	}
	
	
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(7);
	}
}
