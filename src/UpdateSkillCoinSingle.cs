/*
 * Each frame writes the shown pet's current-level value from one fixed skill table into this
 * object's UILabel, for pets 4, 5, 6, 9 and 10; other pet IDs leave the label unchanged.
 */
using UnityEngine;

public class UpdateSkillCoinSingle : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (PetGameData.current_show_pet_id == 4) {
			// Levels start at 1, so level L reads entry L − 1; level 3 reads index 2 of the table.
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 5) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet6Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 6) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet7Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 9) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet10Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} else if (PetGameData.current_show_pet_id == 10) {
			this.gameObject.GetComponent<UILabel>().text = PetGameData.Pet11Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		} 
	}
}
