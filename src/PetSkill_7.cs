/*
 * For the pet at level index 6, compares gm.matchCount[2] with its level target every second,
 * shows the remainder, and fires item skill 1 once the target is met.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_7 : PetsFather {

	public GameManager gm;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private bool Skill_Triger_Already;
	
	public PetSkillProduceInGame PSP;
	
	// Use this for initialization
	void Start () 
	{
		Skill_Candy_Num = PetGameData.Pet7Skill_1[PetGameData.AllPetsLv[6]-1];
		SkillLabel.text = Skill_Candy_Num.ToString();
		
		StartCoroutine(PetSkillUpdate());
		
	}
	
	IEnumerator PetSkillUpdate()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			// After firing, Skill_Triger_Already limits later checks to setting the label to 0.
			if(gm.matchCount[2] >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(1);
				Skill_Booster();
			}
			else if(gm.matchCount[2] >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text =(Skill_Candy_Num - gm.matchCount[2]).ToString() ;
			}
		}
	}
	
	
	
	public override void Skill_Booster()
	{
		
	}
}
