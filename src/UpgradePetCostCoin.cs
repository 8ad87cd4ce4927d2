/*
 * Every sixth frame, shows the shown pet's upgrade cost in this label, or a max label from level
 * 10; the click handler pays that cost and raises the level, or opens the shop when coins fall
 * short.
 */
using UnityEngine;

public class UpgradePetCostCoin : MonoBehaviour {

	private int PetLv;
	private int UpgradePetNeedMoney;
	public GameObject UpgradeEffect;
	public GameObject UpgradeButton;
	public GameObject MaxLabel;

	private GameObject shopPanel;

	void Start()
	{
		shopPanel = GameObject.Find ("UI Root").transform.FindChild ("PanelShop").gameObject;
	}

	void Update()
	{
		// PetLv and the cost are cached here, so OnclickUpgrade uses values from the last refresh,
		// up to six frames old.
		if (Time.frameCount % 6 == 0) {
			PetLv = PetGameData.AllPetsLv [PetGameData.current_show_pet_id];
			if (PetLv >= 10) {
				UpgradeButton.SetActive (false);
				MaxLabel.SetActive (true);
			} else {
				UpgradeButton.SetActive (true);
				MaxLabel.SetActive (false);
				// The cost table is indexed by the current level, so level 3 reads
				// PetUpdateLvNeedCoin[3].
				UpgradePetNeedMoney = PetGameData.PetUpdateLvNeedCoin [PetLv];
				this.gameObject.GetComponent<UILabel> ().text = UpgradePetNeedMoney.ToString ();
			}
		}
	}

	public void OnclickUpgrade()
	{
		if(PetLv > 9)
		{
			return;
		}
		
		if(Commondata.coin_count >= UpgradePetNeedMoney)
		{
			Singleton<GameDataManager>.Instance.addConin_Count(-UpgradePetNeedMoney);
			GameObject effect = (GameObject)Instantiate(UpgradeEffect, UpgradeEffect.transform.position, UpgradeEffect.transform.rotation);
			effect.SetActive(true);

			Singleton<GameDataManager>.Instance.ChangePetLevel(PetGameData.current_show_pet_id);
		}
		else
		{
			shopPanel.SetActive(true);
			shopPanel.GetComponent<LevelScneShopManager>().ChangePanelAndButton(3);
		}
	}
}
