/*
 * Plays a click sound, then shows or hides the upgrade panel at the clicked pet's ID in
 * upgradePanels.
 */
using UnityEngine;

public class UpgradePet : MonoBehaviour {
	public GameObject[] upgradePanels;
	public AudioPlayer ap;

	public void UpgradeButton()
	{
		ap.button_click.play_withoutGM(ap);
		upgradePanels [PetGameData.current_click_pet_ID].SetActive (true);
	}

	public void ColseUpgradeButton()
	{
		ap.button_click.play_withoutGM(ap);
		upgradePanels[PetGameData.current_click_pet_ID].SetActive(false);
	}
}
