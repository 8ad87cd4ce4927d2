/*
 * Every sixth frame, this component reads the shown pet and its level from the static PetGameData.
 * It then writes four UILabels: the current level, the next level, and the skill value at each of
 * those two levels, taken from that pet's own skill table. Update dispatches on the pet index to
 * one method per table layout, and skill_num picks among a pet's several tables. When the level is
 * past 9, the panel deactivates itself, and Unity stops calling its Update until something else
 * reactivates it.
 */
using UnityEngine;

/// <summary>
/// The component keeps no data of its own beyond the assigned labels and skill_num. Every refresh
/// reads PetGameData again, so the labels follow level changes made elsewhere.
/// </summary>
public class UpgradePetInfoPanelUiChange : MonoBehaviour {
	/// <summary>
	/// These show "Lv." plus the current level and the next level. Each GameObject must carry a
	/// UILabel, because the GetComponent result is used without a check.
	/// </summary>
	public GameObject lv_before;
	public GameObject lv_after;
	
	/// <summary>
	/// These show the skill value at the current and next level, with a "%" suffix only for the
	/// tables each method treats as percentages.
	/// </summary>
	public GameObject lv_before_num;
	public GameObject lv_after_num;
	
	/// <summary>
	/// This picks the table for pets that have more than one. The value 1 selects _1. In Pet5 to
	/// Pet9, any other value selects _2. In Pet10 and Pet11, 2 selects _2 and any other value
	/// selects _3. Pets using Pet1Skill, Pet2Skill or Pet4Skill ignore it.
	/// </summary>
	public int skill_num;

	// Update is called once per frame
	void Update () {
		// The refresh runs only on frames whose count is a multiple of 6, so a change of the shown
		// pet or its level can take up to five frames to appear.
		if (Time.frameCount % 6 == 0){
			// Indices 0 and 2 share the Pet1Skill layout. An index outside 0 to 10 matches no
			// branch and leaves the labels unchanged.
			if(PetGameData.current_show_pet_id == 0 || PetGameData.current_show_pet_id == 2)//1 & 3
				Pet1UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 1)//2
				Pet2UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 3)//4
				Pet4UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 4)//5
				Pet5UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 5)//6
				Pet6UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 6)//7
				Pet7UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 7)//8
				Pet8UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 8)//9
				Pet9UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 9)//10
				Pet10UpgradeUiChange();
			else if(PetGameData.current_show_pet_id == 10)//11
				Pet11UpgradeUiChange();
		}
	}
	
	/// <summary>
	/// This method also serves index 2, reading the same Pet1Skill table and showing values as
	/// percentages. For example, at level 3 the labels read "Lv.3" and "Lv.4", followed by
	/// Pet1Skill[2] and Pet1Skill[3] with "%" appended.
	/// </summary>
	public void Pet1UpgradeUiChange(){
		
		// Levels up to 9 are shown. At 10 or above no table is read and the panel hides instead.
		// At level 9 the next-level lookup is index 9, so each table must hold at least ten
		// entries.
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			// The table is indexed from zero, so the value for level L sits at L - 1 and the next
			// level's value sits at L. This lookup needs the level to be at least 1.
			lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet1Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString() + "%";
			
			lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet1Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString() + "%";
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This follows the same pattern as Pet1UpgradeUiChange, but uses the Pet2Skill table and shows
	/// plain numbers with no "%".
	/// </summary>
	public void Pet2UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet2Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			
			lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet2Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 3 with the Pet4Skill table, shown as plain numbers.
	/// </summary>
	public void Pet4UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet4Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
			
			lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet4Skill[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 4. Like the pets at indices 5 to 8, it has two tables chosen by skill_num.
	/// </summary>
	public void Pet5UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			// Only the value labels depend on skill_num. The level labels are written the same way
			// for either table.
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet5Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
			else{
				// Any skill_num other than 1, including 0 or 3, lands here and shows Pet5Skill_2.
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet5Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet5Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}			
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 5, showing Pet6Skill_1 or Pet6Skill_2, both as plain numbers.
	/// </summary>
	public void Pet6UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet6Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet6Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
			else{
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet6Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet6Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();				
			}
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 6, showing Pet7Skill_1 or Pet7Skill_2, both as plain numbers.
	/// </summary>
	public void Pet7UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet7Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet7Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();	
			}
			else{
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet7Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet7Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();				
			}
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 7. Unlike the pets at indices 4 to 6, its first table is shown as a
	/// percentage and its second as a plain number.
	/// </summary>
	public void Pet8UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			if(skill_num == 1){
				// When skill_num is 1, Pet8Skill_1 is shown with "%".
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet8Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString() + "%";
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet8Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString() + "%";				
			}
			else{
				// Any other skill_num shows the plain-number Pet8Skill_2.
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet8Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet8Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
		}
		else
			this.gameObject.SetActive(false);		
	}
	
	/// <summary>
	/// This serves index 8 and is laid out like index 7: the first table is shown with "%", the
	/// second without.
	/// </summary>
	public void Pet9UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet9Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString() + "%";
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet9Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString() + "%";
				
			}
			else{
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet9Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet9Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}			
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Index 9 has three tables. Because skill_num values 1 and 2 are tested explicitly, every
	/// other value, not only 3, falls through to Pet10Skill_3.
	/// </summary>
	public void Pet10UpgradeUiChange(){
		
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
		
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
			else if(skill_num == 2){
				
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
			else{
				// For this pet, only the third table is shown as a percentage.
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString() + "%";
					
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet10Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString() + "%";
			}
		}
		else
			this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// This serves index 10, which also has three tables. Here the second table carries "%", while
	/// the first and third are plain numbers.
	/// </summary>
	public void Pet11UpgradeUiChange(){
		
		// At level 10 or above, deactivating the GameObject hides the panel and stops this Update.
		// The tables are therefore never indexed at 10 for a pet at that level.
		if(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] <= 9){
			lv_before.GetComponent<UILabel>().text = "Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
			lv_after.GetComponent<UILabel>().text = "Lv."+(PetGameData.AllPetsLv[PetGameData.current_show_pet_id] + 1);
			
			if(skill_num == 1){
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_1[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
			else if(skill_num == 2){
				
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString() + "%";
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_2[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString() + "%";
			}
			else{
				// This branch is reached for any skill_num other than 1 or 2.
				lv_before_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id] - 1].ToString();
				
				lv_after_num.GetComponent<UILabel>().text = PetGameData.Pet11Skill_3[PetGameData.AllPetsLv[PetGameData.current_show_pet_id]].ToString();
			}
		}
		else
			this.gameObject.SetActive(false);
	}	
}
