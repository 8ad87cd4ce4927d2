using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_1 : PetsFather {
	
	public WinningConditions WC;
	private int Skill_Triger_Probability;
	public PetSkillProduceInGame PSP;
	
	// Use this for initialization
	void Start () 
	{
		// Trigger chance in percent for this pet's level.
		Skill_Triger_Probability = PetGameData.Pet1Skill[PetGameData.AllPetsLv[0]-1];
		Skill_LineErase();
	}


	public override void Skill_LineErase()
	{

		// Random.Range on ints excludes the max, so roll is 1 to 100 and a probability of P fires
		// P% of the time.
		int roll = Random.Range(1,101);
		// The first game with this pet always triggers the skill, then marks the pet as used so
		// later games roll the chance.
		if(PetGameData.FirstTakePet[0] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(0);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
		
		
	}
	/// <summary>
	/// Delayed three seconds after Start before the skill plays.
	/// </summary>
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(0);
	}
}
