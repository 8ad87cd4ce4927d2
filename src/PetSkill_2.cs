/*
 * Each second, compares gm.matchCount[0] with the level target for pet index 1, shows the
 * remainder, and sends item skill 1 once the target is reached.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_2 : PetsFather {

	public GameManager gm;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private bool Skill_Triger_Already;
	
	public PetSkillProduceInGame PSP;
	
	// Use this for initialization
	void Start () 
	{
		Skill_Candy_Num = PetGameData.Pet2Skill[PetGameData.AllPetsLv[1]-1];
		SkillLabel.text = Skill_Candy_Num.ToString();
		
		StartCoroutine(PetSkillUpdate());

	}
	
	IEnumerator PetSkillUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			// Skill_Triger_Already lets the skill fire once per game; after that the label stays
			// at 0.
			if(gm.matchCount[0] >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(1);
				Skill_Booster();
			}
			else if(gm.matchCount[0] >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text =(Skill_Candy_Num - gm.matchCount[0]).ToString() ;
			}
		}
	}
	
	public override void Skill_Booster()
	{
		
	}
}
