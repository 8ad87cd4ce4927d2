/*
 * From level 5, the pet at level index 4 sums all match counts each second and fires skill 3 once
 * the sum reaches the level target. Below level 5 it does nothing and leaves the label untouched.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_5 : PetsFather {
	
	public GameManager gm;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private bool Skill_Triger_Already;
	
	public PetSkillProduceInGame PSP;
	
	
	// Use this for initialization
	void Start () 
	{
		if(PetGameData.AllPetsLv[4]>=5)
		{
			Skill_Candy_Num = PetGameData.Pet5Skill_2[PetGameData.AllPetsLv[4]-1];
			SkillLabel.text = Skill_Candy_Num.ToString();
			StartCoroutine(PetSkillUpdate());
		}
		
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
			// With a target of 120, a total of 90 shows 30; at 120 or more the skill fires once
			// and the label stays at 0.
			if(RemoveCandies() >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				PSP.ProduceSkill(3);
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
