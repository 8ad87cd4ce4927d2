/*
 * Every sixth frame, swaps locked and unlocked slider objects for the shown pet at level
 * thresholds 5 and 8, so both slots follow the level whenever the shown pet changes.
 */
using UnityEngine;

public class UnlockUpgradeSilder : MonoBehaviour {
	public GameObject LockSilder_5;
	public GameObject LockSilder_8;
	public GameObject UnlockSilder_5;
	public GameObject UnlockSilder_8;

	// Update is called once per frame
	void Update () {
		if (Time.frameCount % 6 == 0) {
			// Each pair switches only when both its objects are assigned; at level 6, for example,
			// the level-5 pair shows unlocked and the level-8 pair locked.
			if (PetGameData.AllPetsLv [PetGameData.current_show_pet_id] >= 5 && LockSilder_5 != null && UnlockSilder_5 != null) {
				LockSilder_5.SetActive (false);
				UnlockSilder_5.SetActive (true);
			} else if (PetGameData.AllPetsLv [PetGameData.current_show_pet_id] < 5 && LockSilder_5 != null && UnlockSilder_5 != null) {
				LockSilder_5.SetActive (true);
				UnlockSilder_5.SetActive (false);
			}
			if (PetGameData.AllPetsLv [PetGameData.current_show_pet_id] >= 8 && LockSilder_8 != null && UnlockSilder_8 != null) {
				LockSilder_8.SetActive (false);
				UnlockSilder_8.SetActive (true);
			} else if (PetGameData.AllPetsLv [PetGameData.current_show_pet_id] < 8 && LockSilder_8 != null && UnlockSilder_8 != null) {
				LockSilder_8.SetActive (true);
				UnlockSilder_8.SetActive (false);
			}
		}
	}
}
