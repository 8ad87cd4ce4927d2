/*
 * Runs the pet draw in the pet shop. A coin purchase or a paid purchase rolls a grade and a pet
 * index into BuyPetId, starts the glow effect and launches the GetPetLater coroutine. After 1.5
 * seconds the coroutine swaps the buy panel for the result panel and shows the drawn pet model and
 * its grade letter. It then hands BuyPetId to GameDataManager, either as a level-up of an owned
 * pet or as a new pet. BuyPetId is the state all these steps share, so CloseBuyPet should only run
 * after a draw has set it, since it hides the model at that index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BuyPets : MonoBehaviour
{
    public GameObject ShopPanel;
    public GameObject Effect;//宠物炫光
    public GameObject label_oldpet; //label_oldpet正在播放label_oldpet图片
    /// <summary>
    /// Index into pets, PetUnlockOrNot and AllPetsLv; 0–3 are grade C, 4–8 grade B, and 9 and above
    /// grade A.
    /// </summary>
    private int BuyPetId;//将购买宠物的名字
    public GameObject[] pets;//取得宠物模型数组
    public GameObject PanelBuyPet;
    public GameObject PanelBuyPetOver;
    public GameObject lvUpgrade;//宠物重复购买升级显示
    public UILabel lv_before;//购买前等级
    public UILabel lv_after;//购买后等级

    public UILabel PetGrade;
    public PetInfoManager petmanager;
    public AudioPlayer ap;

    public void buyPets() //金币购买宠物
    {        
        ap.button_click.play_withoutGM(ap);             
        // A draw costs 4000 coins; with fewer coins the shop opens on panel 3 instead and nothing
        // is rolled.
        if(Commondata.coin_count>=4000)
        {
            Singleton<GameDataManager>.Instance.addConin_Count(-4000);

            //随机宠物
            int random = UnityEngine.Random.Range(0, 100);
            // The upper bound of Range is exclusive, so a roll of 0 (1%) gives pet 9 or 10, 1–75
            // (75%) gives 0–3, and 76–99 (24%) gives 4–8.
            if (random == 0)
                BuyPetId = UnityEngine.Random.Range(9, 11);
            else if(random>0 && random<=75)
                BuyPetId = UnityEngine.Random.Range(0, 4);///C级为75%左右
            else
                BuyPetId = UnityEngine.Random.Range(4, 9);
            //随机宠物
           

            if (PetGameData.current_click_pet_ID == -1)
            {
                // The drawn pet becomes the current one only when no pet is selected (ID -1).
                Singleton<GameDataManager>.Instance.SetCurrentPetId(BuyPetId);//升级最新拥有的宠物
                petmanager.ShowPetInfo(BuyPetId.ToString());
            }            
            Effect.SetActive(true);//粒子效果
            Effect.GetComponent<ParticleSystem>().Play();
            StartCoroutine("GetPetLater");
        }
        else
        {
            ShopPanel.SetActive(true);
           ShopPanel.GetComponent<LevelScneShopManager>().ChangePanelAndButton(3);
        }
    }

    public void buyPets_costRMB()//人民币购买宠物
    {
        ap.button_click.play_withoutGM(ap);
        // This flag stays 0 until the first paid draw, which makes that pet the current one and
        // then sets the flag to 1.
        int firstBuyDone = PlayerPrefs.GetInt("first_buy_pet", 0);        
        if (Commondata.coin_count>=0)
        {
            int gradeRoll = UnityEngine.Random.Range(0, 100);
            // Paid odds favour higher grades: 0–19 (20%) gives pet 9 or 10, 20–69 (50%) gives 4–8,
            // and 70–99 (30%) gives 0–3.
            if (gradeRoll >= 0 && gradeRoll < 20)
                BuyPetId = UnityEngine.Random.Range(9, 11);
            else if (gradeRoll >= 20 && gradeRoll < 70)
                BuyPetId = UnityEngine.Random.Range(4, 9); //B 五只 4-8% 
            else
                BuyPetId = UnityEngine.Random.Range(0, 4);

			if (firstBuyDone == 0) {
				Singleton<GameDataManager>.Instance.SetCurrentPetId(BuyPetId);//第一次购买宠物是随机宠物
				petmanager.ShowPetInfo(BuyPetId.ToString());
				PlayerPrefs.SetInt("first_buy_pet", 1);
			}
			Effect.SetActive(true);//粒子效果
			Effect.GetComponent<ParticleSystem>().Play();
			StartCoroutine("GetPetLater");
        }
        else
        {
            ShopPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Both buy methods start this coroutine by its name as a string, so those strings must match
    /// this method name.
    /// </summary>
    IEnumerator GetPetLater()
    {
       ap.game_reward.play_withoutGM(ap);
        yield return new WaitForSeconds(1.5f);
       ap.chongwuchoujiang.play_withoutGM(ap);
        PanelBuyPet.SetActive(false);
        PanelBuyPetOver.SetActive(true);
        pets[BuyPetId].SetActive(true);

        ChangePetGrade();
        // An unlock value of 1 means the pet is already owned, so this draw upgrades it instead of
        // adding it.
        if (PetGameData.PetUnlockOrNot[BuyPetId] == 1)
             BuyOldPet();//买过同一只宠物
        else//买的是新宠物
            BuyNewPet();                
        // The glow stays on for half a second after the result appears, two seconds in total.
        yield return new WaitForSeconds(0.5f);        
        Effect.SetActive(false);
    }
   
    void ChangePetGrade()
    {
        if (BuyPetId >= 0 && BuyPetId <= 3)
            PetGrade.text = "C";
        else if (BuyPetId >= 4 && BuyPetId <= 8)
            PetGrade.text = "B";
        else
            PetGrade.text = "A";
    }

    void BuyOldPet()
    {
        label_oldpet.SetActive(true);//祝贺贴图显示
        PetGameData.BuyRandomPetId = BuyPetId;
        lvUpgrade.SetActive(true);
        lv_before.text = "Lv." + PetGameData.AllPetsLv[BuyPetId];
        // Level 10 is treated as the ceiling. An owned pet at 10 shows Lv.10 on both sides, while
        // one at 4 shows Lv.4 then Lv.5. ChangePetLevel is called in both cases.
        if (PetGameData.AllPetsLv[BuyPetId] == 10)
        {
            lv_after.text = "Lv.10";
        }
        else
            lv_after.text = "Lv." + (PetGameData.AllPetsLv[BuyPetId] + 1);
        //提升宠物等级后台流程
        Singleton<GameDataManager>.Instance.ChangePetLevel(BuyPetId);
    }

    void BuyNewPet()
    {
        //买新宠物后台流程
        Singleton<GameDataManager>.Instance.BuyPets(BuyPetId);
    }

    /// <summary>
    /// Restores the buy panel; it relies on BuyPetId still holding the last draw so that the right
    /// model is hidden.
    /// </summary>
    public void CloseBuyPet()
    {
        ap.button_click.play_withoutGM(ap);
        pets[BuyPetId].SetActive(false);
        label_oldpet.SetActive(false);
        lvUpgrade.SetActive(false);
        PanelBuyPet.SetActive(true);
        PanelBuyPetOver.SetActive(false);
    }
}
