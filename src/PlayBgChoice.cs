/*
 * On start, shows the child-only background when no pet is clicked (ID -1), otherwise the
 * child-and-pets background.
 */
using UnityEngine;

public class PlayBgChoice : MonoBehaviour {
	public GameObject ChildAndPets;
	public GameObject Child;
	
	// Use this for initialization
	void Start () {
		if(PetGameData.current_click_pet_ID == -1)
		{
			Child.SetActive(true);
		}
		else
		{
			ChildAndPets.SetActive(true);
		}
	}
}
