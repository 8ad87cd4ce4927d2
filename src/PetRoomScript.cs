/*
 * Shows one pet's picture in the home room along with its level label, refreshing whenever the
 * object is enabled and whenever PetInfoManager switches pets.
 */
using GameDataEditor;
using UnityEngine;

public class PetRoomScript : MonoBehaviour {
	
	public GameObject[] PetKinds;//存着家里宠物图片
	public GameObject PetLv;

	void OnEnable()
	{
		ChangePetKind(PetGameData.current_click_pet_ID);
	}
	

	public void ChangePetKind(int petID)
	{
		// -1 (no pet) hides the level and shows entry 11 of PetKinds; any other ID shows its own
		// picture. Both loops walk indexes 0 to 11, so PetKinds needs at least 12 entries.
		if(petID == -1)
		{
			PetLv.SetActive(false);
			for(int i=0;i<12;i++)
			{
				if(i == 11)
				{
					PetKinds[i].SetActive(true);
				}
				else
				{
					PetKinds[i].SetActive(false);
				}
			}
		}
		else
		{
			PetLv.GetComponent<UILabel>().text="Lv."+PetGameData.AllPetsLv[petID];
			PetLv.SetActive(true);
			for(int i=0;i<12;i++)
			{
				if(i == petID)
				{
					PetKinds[i].SetActive(true);
				}
				else
				{
					PetKinds[i].SetActive(false);
				}
			}
		}
	}
}
