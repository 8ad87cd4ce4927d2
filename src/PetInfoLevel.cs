/*
 * Every sixth frame, sets this object's label to the level of the pet currently shown.
 */
using UnityEngine;

public class PetInfoLevel : MonoBehaviour {

	private GameDataEditor.GDEPets_DataData data;

	void Update ()
	{
		if(Time.frameCount%6==0)
		{
			this.gameObject.GetComponent<UILabel>().text="Lv."+PetGameData.AllPetsLv[PetGameData.current_show_pet_id];
		}
	}
}
