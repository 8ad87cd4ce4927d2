/*
 * Each frame, toggles pet-skill labels from the shown pet's level, and opens or closes a skill
 * info panel while recording which skill was chosen in shared PetGameData.
 */
using UnityEngine;

public class SkillInfo : MonoBehaviour {
	public GameObject skill_info;
	public GameObject label_skill_intro;
	public GameObject label_skill_intro1;
	public GameObject UnlockSkillLabel;
	public GameObject UnlockSkillLabel_8;
	public int PetSkillNum;
	public AudioPlayer ap;
	// Use this for initialization
	void Start () {
		// Falls back to the AudioPlayer on the object named "UI Root" when none is assigned in the
		// Inspector.
		if(null == ap) {
			ap = GameObject.Find("UI Root").GetComponent<AudioPlayer>();
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if(label_skill_intro != null && label_skill_intro1 != null)
		{
			// Levels up to 9 show the second intro label; level 10 and above show the first.
			if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9)
			{
				label_skill_intro.SetActive(false);
				label_skill_intro1.SetActive(true);
			}
			else
			{
				label_skill_intro.SetActive(true);
				label_skill_intro1.SetActive(false);
			}
		}
		if(UnlockSkillLabel != null)
		{
			// These unlock hint labels are only ever hidden here; this code never shows them
			// again.
			if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] >= 5)
			{
				UnlockSkillLabel.SetActive(false);
			}
		}
		if(UnlockSkillLabel_8 != null)
		{
			if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] >= 8)
			{
				UnlockSkillLabel_8.SetActive(false);
			}
		}
	}

	public void ShowSkillInfo(){
		ap.button_click.play_withoutGM(ap);
		// Stores this button's skill number so other scripts reading current_show_pet_skill show
		// this skill's values.
		PetGameData.current_show_pet_skill = PetSkillNum;
		skill_info.SetActive(true);
	}

	public void CloseSkillInfo(){
		ap.button_click.play_withoutGM(ap);
		skill_info.SetActive(false);
	}
}
