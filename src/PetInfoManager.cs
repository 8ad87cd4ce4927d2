/*
 * Drives the pet info panel, which shows one pet model at a time and swaps between two bottom bars
 * depending on whether that pet is unlocked. Start loads the pet record from the GameDataEditor
 * data and sets the bars, then calls InitPetShow to display the starting pet. ShowPetInfo is the
 * button handler that switches pets; for unlocked ones it also makes the pet current and updates
 * the pet room.
 */
using GameDataEditor;
using UnityEngine;

public class PetInfoManager : MonoBehaviour {
	
	public GameObject[] downBars;//0代表领取，1代表仍可拖动；
	public GameObject[] pets;
	public PetRoomScript petRoom;
	public AudioPlayer ap;

	private GameDataEditor.GDEPets_DataData data;
	void Start () 
	{
		
		//Initialize the GameDataEditor
		if (!GDEDataManager.Init("12Animal_data", false))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			// Returning here leaves the bars and pet models as they were in the scene.
			return;
		}
		
		//Obtain the item we saved previously then store it into "data"
		if (!GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.Pets_Data_PetsDatas, out data))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		
		// The startup bar state reflects whether the pet shown first is unlocked (pet 0 when none is
		// chosen, as in InitPetShow).
		if(data.petUnlockOrNot[Mathf.Max(PetGameData.current_click_pet_ID, 0)]==1)
		{
			downBars[0].SetActive(false);
			downBars[1].SetActive(true);
		}
		else
		{
			downBars[0].SetActive(true);
			downBars[1].SetActive(false);
		}

		InitPetShow(PetGameData.current_click_pet_ID);
	}
	
	/// <summary>
	/// num goes through int.Parse, so a non-numeric string throws; the entry of pets at that index
	/// is shown and every other entry hidden.
	/// </summary>
	public void ShowPetInfo(string num)
	{
		ap.button_click.play_withoutGM(ap);
		int count = 0;
		int pet_demand = int.Parse(num);
		foreach(GameObject go in pets)
		{
			if (count == pet_demand)
			{
				go.SetActive(true);
			} else
			{
				go.SetActive(false);
			}
			count++;
		}
		
		PetGameData.current_show_pet_id = pet_demand;
		// Only unlocked pets (value 1) become the current pet and reach the pet room; for locked
		// ones only the bars switch.
		if(PetGameData.PetUnlockOrNot[pet_demand]==1)
		{
			downBars[0].SetActive(false);
			downBars[1].SetActive(true);
			
			Singleton<GameDataManager>.Instance.SetCurrentPetId(pet_demand);
			if(petRoom!=null)
			{
				petRoom.ChangePetKind(pet_demand);
			}
		}
		else 
		{
			downBars[0].SetActive(true);
			downBars[1].SetActive(false);
		}
	}
	
	public void InitPetShow(int petid)
	{
		// -1 means no pet is chosen and falls back to pet 0; current_show_pet_id is set only when
		// petid matches an index within pets.
		if (petid == -1)
		{
			petid = 0;
		}
		int count = 0;
		foreach(GameObject go in pets)
		{
			if (count == petid)
			{
				PetGameData.current_show_pet_id = petid;
				go.SetActive(true);
			} else
			{
				go.SetActive(false);
			}
			count++;
		}
	}
}
