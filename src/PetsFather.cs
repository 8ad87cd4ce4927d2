/*
 * Base for the pet skill scripts: each Skill_ method does nothing unless a pet overrides it, and
 * the two remaining methods forward to AnimationMachineController on the same object.
 */
using UnityEngine;

public class PetsFather : MonoBehaviour {

	
	public virtual void Skill_LineErase(){}
	public virtual void Skill_Booster(){}
	public virtual void Skill_Bomb(){}
	public virtual void Skill_Coin(){}
	public virtual void Skill_Step(){}
    public virtual void Skill_Wipe(){}

	
	public virtual void ChangePetAnim()
	{
		gameObject.GetComponent<AnimationMachineController>().ChangePetAnim();
	}
	
	public virtual void PlayPetFlySound()
	{
		gameObject.GetComponent<AnimationMachineController>().PlayPetFlySound();
	}
}
