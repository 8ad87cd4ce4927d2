/*
 * Pet ad panel. When it is enabled with GameData.petAds set, it clears the flag and shows one of
 * the first eleven pet sprites with its name from GameData.PetName. The other methods move between
 * the play, pet and buy-pet panels, recording the page in PetGameData.CurrentPageStay: 2 for the
 * pet list, 3 for buying.
 */
using UnityEngine;
using System.Collections;

public class PanelPetAds : MonoBehaviour {
	public UI2DSprite petBg;
	public Sprite[] pets;
	public GameObject playPanel;
	public GameObject PetPanel;
	public GameObject BuyPetsPanel;
	public UILabel name;
	public UILabel discriable;
	public AudioPlayer ap;

	private Vector2 size;

	// Use this for initialization
	void Start () {	
	}

	public void OnEnable(){
		if (GameData.petAds) {
			GameData.petAds = false;
			// The result is 0 to 10, so pets and GameData.PetName need at least 11 entries.
			int bgnum = Random.Range (0, 11);
			Debug.Log ("bgnum = " + bgnum);
			petBg.sprite2D = pets [bgnum];
			size = petBg.localSize;
			Vector2 spriteSize = pets [bgnum].rect.size;
			// The X scale is 1.5 × widget height / sprite height, and the Y scale is 1.5 × widget
			// width / sprite width. A 200×300 widget with a 100×150 sprite gives 3 on both axes.
			petBg.transform.localScale = new Vector3 ((size.y * 1.5f) / (spriteSize.y), (size.x * 1.5f) / (spriteSize.x), 1.5f);
			name.text = GameData.PetName [bgnum];
		}
	}
	
	public void CLoseLayer()
	{
		ap.panel_down.play_withoutGM(ap);
		// Resets the panel to local y 836 before hiding it, the same position ShowPetPanel uses.
		transform.localPosition = new Vector3 (0,836, 0);
		
		this.gameObject.SetActive(false);
	}

	public void IknowBtnClick(){
		PetGameData.CurrentPageStay = 2;
		StartCoroutine ("ShowPetPanel");
	}

	IEnumerator ShowPetPanel(){
		// After 0.5 s the pet panel replaces the play panel and this ad panel is reset and hidden.
		yield return new WaitForSeconds(0.5f);
		PetPanel.SetActive (true);
		playPanel.SetActive (false);
		transform.localPosition = new Vector3 (0,836, 0);
		
		this.gameObject.SetActive(false);
	}

	public void closePetPanel(){
		PetPanel.SetActive (false);
		playPanel.SetActive (true);
		}

	public void buyPet(){
		PetGameData.CurrentPageStay = 3;
		PetPanel.SetActive (false);
		BuyPetsPanel.SetActive (true);
	}

	public void Back_BuyPetPanel(){
		PetPanel.SetActive (true);
		BuyPetsPanel.SetActive (false);
	}
}
