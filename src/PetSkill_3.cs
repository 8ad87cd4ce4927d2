/*
 * For the pet at level index 2, rolls once at start against a level-based chance and fires board
 * skill 2 three seconds later if the roll hits or this is the first game with the pet.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_3 : PetsFather {

	public WinningConditions WC;
	private int Skill_Triger_Probability;
	public PetSkillProduceInGame PSP;
	
	// Use this for initialization
	void Start () 
	{
		Skill_Triger_Probability = PetGameData.Pet1Skill[PetGameData.AllPetsLv[2]-1];
		Skill_Bomb();
	}

	/// <summary>
	/// The roll runs from 1 to 100, so a chance of 25 fires on rolls 1 through 25.
	/// </summary>
	public override void Skill_Bomb()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[2] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(2);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
		
		
	}
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(2);
	}
}
