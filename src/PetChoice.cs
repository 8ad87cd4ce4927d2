using UnityEngine;

public class PetChoice : MonoBehaviour
{
		public GameObject[] Pets;
		// Use this for initialization
		void Start ()
		{
				// This needs an index of 0 or more; the default of -1 would throw.
				Pets [PetGameData.current_click_pet_ID].SetActive (true);
		}
}
