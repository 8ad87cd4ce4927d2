/*
 * Each frame sets this object's UILabel to the shown pet's current-level value, choosing the table
 * by pet ID and, for pets 4 to 10, by the skill number stored by SkillInfo.ShowSkillInfo. Pets 0
 * and 2 share one table, while pets 1 and 3 each have a single table. The lookup index is the
 * pet's level minus one, so each table needs an entry for every reachable level; level 5 reads
 * index 4.
 */
using UnityEngine;

public class UpdateSkillNum : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Pets 0 and 2 both read Pet1Skill; IDs above 10 match no branch and leave the label
		// unchanged.
		if (PetGameData.current_show_pet_id == 0 || PetGameData.current_show_pet_id == 2) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet1Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 1) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet2Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 3) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet4Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 4) {
			// For pets 4 to 8 any skill number other than 1 reads the second table, so 0, 2 or 3
			// all show the skill-2 values.
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else{
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet5Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 5) {
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet6Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else{
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet6Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 6) {
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet7Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else{
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet7Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 7) {
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet8Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else{
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet8Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 8) {
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet9Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else{
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet9Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 9) {
			// Pet 9 handles only skills 1 and 3; with skill 2 selected the label keeps its
			// previous text.
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet10Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else if (PetGameData.current_show_pet_skill == 3){
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet10Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		} else if (PetGameData.current_show_pet_id == 10) {
			// Pet 10 handles only skills 1 and 2; skill 3 leaves the label unchanged.
			if (PetGameData.current_show_pet_skill == 1) {
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet11Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
			else if (PetGameData.current_show_pet_skill == 2){
				this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet11Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			}
		}
	}
}
