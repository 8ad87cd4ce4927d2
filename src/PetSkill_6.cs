/*
 * Handles the pet at level index 5. Every second it compares the total of all match counts with a
 * fixed target, and once that is reached Skill_Booster adds the level's coin bonus directly,
 * without a skill animation. From level 5, Start also rolls for board skill 2, which additionally
 * switches the pet animation through PetAnimationControl.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;

public class PetSkill_6: PetsFather {

	public GameManager gm;
	public WinningConditions WC;
	public UILabel SkillLabel;
	
	private int Skill_Triger_Number;
	private int Skill_Candy_Num;
	private bool Skill_Triger_Already;
	private int Skill_Triger_Probability;
	
	public PetSkillProduceInGame PSP;
	
	// Use this for initialization
	void Start ()
	{
		// The target is 150 at every level; only the coin bonus and the roll chance depend on
		// level.
		Skill_Candy_Num = 150;
		SkillLabel.text = Skill_Candy_Num.ToString();
		
		StartCoroutine(PetSkillUpdate());
		
		if(PetGameData.AllPetsLv[5]>=5)
		{
			Skill_Triger_Probability = PetGameData.Pet6Skill_2[PetGameData.AllPetsLv[5]-1];
			Skill_Bomb();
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
			// Fires once: the coins go in through addConin_Count and the in-game coin label is
			// refreshed.
			if(RemoveCandies() >= Skill_Candy_Num && !Skill_Triger_Already)
			{
				Skill_Triger_Already = true;
				SkillLabel.text = "0";
				Skill_Booster();
			}
			else if(RemoveCandies() >= Skill_Candy_Num)
			{
				SkillLabel.text = "0";
			}
			else
			{
				SkillLabel.text = (Skill_Candy_Num - RemoveCandies()).ToString();
			}
		}
	}
	
	public override void Skill_Booster()
	{
		int pet_coin = PetGameData.Pet6Skill_1[PetGameData.AllPetsLv[5]-1];
		Singleton<GameDataManager>.Instance.addConin_Count(pet_coin);
		gm.gum.changeCoinNumLabel();
	}
	
	public override void Skill_Bomb()
	{
		int roll = Random.Range(1,101);
		if(PetGameData.FirstTakePet[5] == 0)
		{
			StartCoroutine("SkillBegin");
			Singleton<GameDataManager>.Instance.FirstTakePetValue(5);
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
		
		// Runs as soon as ProduceSkill returns, so the animation switches while the first trail is
		// still flying.
		GetComponent<PetAnimationControl>().ChangePetAnim();
	}
}
