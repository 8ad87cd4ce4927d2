/*
 * Shows a lock icon over each pet whose PetGameData.PetUnlockOrNot entry is not 1. It refreshes on
 * each enable and when MainButton calls it.
 */
using UnityEngine;

public class PetDataManager : MonoBehaviour
{
		public GameObject[] PetLocks;

		void OnEnable ()
		{
				UpgradePetSprite ();
		}

		public void UpgradePetSprite ()
		{
		
				for (int i = 0; i < PetLocks.Length; i++) {
						if (PetGameData.PetUnlockOrNot [i] == 1) {
								PetLocks [i].SetActive (false);
						} else {
								PetLocks [i].SetActive (true);

						}
			
			
				}
		
		}
}
