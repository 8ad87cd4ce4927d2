/*
 * Handles the pet at level index 8. Start rolls a level-based chance to fire board skill 2 after
 * three seconds, with the first game always firing. From level 5 it also shows SkillInfoBorder,
 * compares gm.matchCount[5] with the level target each second, shows the remainder, and fires
 * skill 3 once the target is reached.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_9 : PetsFather 
{
	public GameManager gm;
	public WinningConditions WC;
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
		Skill_Triger_Probability = PetGameData.Pet9Skill_1[PetGameData.AllPetsLv[8]-1];
		Skill_Bomb();
		if(PetGameData.AllPetsLv[8]>=5)
		{
			SkillInfoBorder.SetActive(true);
			Skill_Candy_Num = PetGameData.Pet9Skill_2[PetGameData.AllPetsLv[8]-1];
			SkillLabel.text = Skill_Candy_Num.ToString();
			StartCoroutine(PetSkillUpdate());
		}
	}
	
	/// <summary>
	/// FirstTakePet[8] of 0 fires regardless of the roll, and FirstTakePetValue(8) records that.
	/// </summary>
	public override void Skill_Bomb()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[8] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(8);
		}
		else if(roll <= Skill_Triger_Probability)
		{
			StartCoroutine("SkillBegin");
		}
	}
	
	
	IEnumerator SkillBegin()
	{
		yield return new WaitForSeconds(3);
		PSP.ProduceSkill(2);//Bomb
	}
	
	IEnumerator PetSkillUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			if(gm.matchCount[5] >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(3);
				Skill_Booster();
			}
			else if(gm.matchCount[5] >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text =(Skill_Candy_Num - gm.matchCount[5]).ToString() ;
			}
		}
	}
	
	public override void Skill_Booster()
	{
		
	}
}
