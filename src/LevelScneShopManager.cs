/*
 * Runs the level-scene shop. Tab buttons switch which panel is shown, restyle the selected button
 * and slide an arrow under it. Purchase buttons spend coins from Commondata through the
 * GameDataManager singleton and grant booster items. Every tab switch and purchase plays a click
 * through the shared AudioPlayer. Each tab switch spawns a copy of effect_button at the selected
 * button, and a coroutine prunes the list of those copies every five seconds. If the player cannot
 * afford a purchase, it issues a coins-tab request instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelScneShopManager : MonoBehaviour
{
    /// <summary>
    /// ChangePanelAndButton needs one of these three values; any other value leaves its target null
    /// when the effect position is read.
    /// </summary>
    private const int tag_package = 1;
    private const int tag_booster = 2;
    private const int tag_coins = 3;

    public AudioPlayer audioPlayer; 

    public GameObject panel_package;
    public GameObject panel_booster;
    public GameObject panel_coins;
    public GameObject heartPanel;

    public GameObject button_package;
    public GameObject button_booster;
    public GameObject button_coins;

    public GameObject jian_tou;
    /// <summary>
    /// Holds the arrow's previous x, the start of the next slide, so the arrow moves from where it
    /// last stopped.
    /// </summary>
    private Vector3 past_btn_position;

    public GameObject effect_button;  
    /// <summary>
    /// initEffect builds this as a one-element array holding effect_button, so 0 is the only valid
    /// index for createEffect.
    /// </summary>
    private GameObject[] ParticleExamples;  
    /// <summary>
    /// Holds the effect copies spawned by createEffect; entries become null once Unity destroys
    /// them, and CheckForDeletedParticles removes them.
    /// </summary>
    private List<GameObject> onScreenParticles = new List<GameObject>(); 
    public  UILabel coinNum;
    void Start()
    {
        Singleton<GameDataManager>.Instance.addConin_Count(0);
        coinNum.text = "x" + Commondata.coin_count; 
        initEffect();
     // Started by name, so StopCoroutine with the same string can stop it; it loops with no exit
     // of its own.
     StartCoroutine("CheckForDeletedParticles");
        // Starts the arrow under the package tab, whose x is -156 in ChangePanelAndButton, at the
        // same y of 214 the tween uses.
        past_btn_position=new Vector3(-156, 214, jian_tou.transform.position.z);
        // This opening switch also plays a click and spawns an effect, since ChangePanelAndButton
        // does both on every call.
        ChangePanelAndButton(tag_package);
    }

    private void initEffect(){
         List<GameObject> list = new List<GameObject>();  
         list.Add(effect_button);  
         ParticleExamples = list.ToArray();
    }

    public void ShopShow()
    {
        coinNum.text = "x" + Commondata.coin_count;
        gameObject.SetActive(true);
        // Reopening returns to the package tab, whichever tab was open when the shop was hidden.
        ChangePanelAndButton(tag_package);
    }

    public void ShopHide()
    {
        gameObject.SetActive(false);
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        // Clearing isGotoBuyCoin here means the heart panel appears only on the first hide after
        // the flag is set.
        if (Commondata.isGotoBuyCoin)
        {
            Commondata.isGotoBuyCoin = false;
            heartPanel.SetActive(true);
        } 
    }

    public void  ButtonPackge()
    {
        ChangePanelAndButton(tag_package);
    }
    public void  ButtonBooster()
    {
        ChangePanelAndButton(tag_booster);
    }
    public void ButtonCoins()
    {
        ChangePanelAndButton(tag_coins);
    }

    public void ChangePanelAndButton(int tag)
    {
        // Each of the three blocks below either selects its button (shop_001 for all four sprite
        // states, scale 1.2 on y and z, panel shown) or deselects it (shop_000, scale 1, panel
        // hidden); the selected block also sets target and the arrow x.
        GameObject target = null; 
        float x=0;
         // A coins request becomes a package request, so the coins block never selects and
         // panel_coins is always hidden. Example: ButtonCoins passes 3, which becomes 1, giving x
         // = -156; failed purchases land on the package tab the same way.
         if(tag==tag_coins){ 
             tag=tag_package;  
        }
        // The click plays here as well, so a failed purchase plays it twice: once in its handler
        // and once on the tab switch.
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        Vector3 effect_pos;
        UIButton button1 = button_package.GetComponent<UIButton>();
        if (tag==tag_package)
        {
            target = button_package;
            x = -156;
            panel_package.SetActive(true);
            button1.normalSprite = "shop_001";
            button1.hoverSprite = "shop_001";
            button1.pressedSprite = "shop_001";
            button1.disabledSprite = "shop_001";
            button_package.transform.localScale=new Vector3(1,1.2f,1.2f);
        }
        else
        {
            panel_package.SetActive(false);
            button1.normalSprite = "shop_000";
            button1.hoverSprite = "shop_000";
            button1.pressedSprite = "shop_000";
            button1.disabledSprite = "shop_000";
            button_package.transform.localScale=new Vector3(1,1,1);
        } 
        UIButton button2 = button_booster.GetComponent<UIButton>(); 
        if (tag == tag_booster)
        {
            target = button_booster;
            x = 3;
                panel_booster.SetActive(true);
                button2.normalSprite = "shop_001";
                button2.hoverSprite = "shop_001";
                button2.pressedSprite = "shop_001";
                button2.disabledSprite = "shop_001";
                button_booster.transform.localScale=new Vector3(1,1.2f,1.2f);
        }
        else
        {
            panel_booster.SetActive(false);
            button2.normalSprite = "shop_000";
            button2.hoverSprite = "shop_000";
            button2.pressedSprite = "shop_000";
            button2.disabledSprite = "shop_000";
            button_booster.transform.localScale=new Vector3(1,1,1);
        } 
           UIButton button3 = button_coins.GetComponent<UIButton>(); 
        if (tag == tag_coins)
        {
            target = button_coins;
            x = 153;
            panel_coins.SetActive(true);
            button3.normalSprite = "shop_001";
            button3.hoverSprite = "shop_001";
            button3.pressedSprite = "shop_001";
            button3.disabledSprite = "shop_001";
            button_coins.transform.localScale=new Vector3(1,1.2f,1.2f);
        
        }
        else
        {
            panel_coins.SetActive(false);
            button3.normalSprite = "shop_000";
            button3.hoverSprite = "shop_000";
            button3.pressedSprite = "shop_000";
            button3.disabledSprite = "shop_000";
            button_coins.transform.localScale=new Vector3(1,1,1);
        }
		
        // Rebuilds the arrow tween on each call, from the stored x to the new one, both at y 214,
        // over 0.2 seconds, keeping the arrow's current z. ResetToBeginning before Play restarts
        // it even if it already finished.
        TweenPosition tp = jian_tou.GetComponent<TweenPosition>();
        
        tp.from =new Vector3(past_btn_position.x, 214, jian_tou.transform.position.z);
        tp.to = new Vector3(x, 214, jian_tou.transform.position.z);
        tp.duration = 0.2f;
        tp.ResetToBeginning();
        tp.Play();
        // Reads the selected button's world position; target is set only in the package and
        // booster blocks.
        effect_pos=target.transform.position;
        // Stores the destination so the next switch slides from here; for example, going from
        // package to booster tweens x from -156 to 3.
        past_btn_position = tp.to;
         createEffect(0, effect_pos);
    }

    /// <summary>
    /// Each bundle follows one pattern. If coin_count covers the price, spend it with a negative
    /// addConin_Count, refresh the label, then add the items; otherwise switch tabs. Example: with
    /// 12000 coins this leaves 2000 and adds 3 each of One, Nine, H and Ref; with 9999 nothing is
    /// spent.
    /// </summary>
    public void Button_Package_ZuHe1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 10000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-10000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumOne(3);

            Singleton<GameDataManager>.Instance.addPropertyNumNine(3);
            Singleton<GameDataManager>.Instance.addPropertyNumH(3);
            Singleton<GameDataManager>.Instance.addPropertyNumRef(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }

    /// <summary>
    /// This bundle and the next grant V rather than Nine.
    /// </summary>
    public void Button_Package_ZuHe2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 15000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-15000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumOne(5);
            Singleton<GameDataManager>.Instance.addPropertyNumH(5);
            Singleton<GameDataManager>.Instance.addPropertyNumV(3);
            Singleton<GameDataManager>.Instance.addPropertyNumRef(5);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }

    public void Button_Package_ZuHe3()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 25000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-25000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumOne(10);
            Singleton<GameDataManager>.Instance.addPropertyNumH(9);
            Singleton<GameDataManager>.Instance.addPropertyNumV(9);
            Singleton<GameDataManager>.Instance.addPropertyNumRef(9);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }

    /// <summary>
    /// Single-booster purchases follow the same check-spend-grant pattern with one item type each.
    /// The second tier of each gives 10 rather than 3 at a lower price per item: One costs 600 each
    /// at 1800 for 3 and 525 each at 5250 for 10.
    /// </summary>
    public void Button_Booster_PropertyOne1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 1800) {

            Singleton<GameDataManager>.Instance.addConin_Count(-1800);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumOne(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyOne2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 5250) {

            Singleton<GameDataManager>.Instance.addConin_Count(-5250);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumOne(10);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyNine1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 2400) {

            Singleton<GameDataManager>.Instance.addConin_Count(-2400);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumNine(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyNine2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 7000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-7000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumNine(10);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyH1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 3600) {

            Singleton<GameDataManager>.Instance.addConin_Count(-3600);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumH(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyH2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 10500) {

            Singleton<GameDataManager>.Instance.addConin_Count(-10500);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumH(10);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyV1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 6000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-6000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumV(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyV2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 17500) {

            Singleton<GameDataManager>.Instance.addConin_Count(-17500);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumV(10);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyReFreash1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 2400) {

            Singleton<GameDataManager>.Instance.addConin_Count(-2400);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumRef(3);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    public void Button_Booster_PropertyReFreash2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
        if (Commondata.coin_count >= 7000) {

            Singleton<GameDataManager>.Instance.addConin_Count(-7000);
            coinNum.text = "x" + Commondata.coin_count;
            Singleton<GameDataManager>.Instance.addPropertyNumRef(10);
        }
        else
        {
            ChangePanelAndButton(tag_coins);
        } 
    }
    /// <summary>
    /// The coin buttons only play the click sound and change no coin count.
    /// </summary>
    public void Button_Coins_1()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
    }
    public void Button_Coins_2()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
    }
    public void Button_Coins_3()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
    }
    public void Button_Coins_4()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
    }
    public void Button_Coins_5()
    {
        audioPlayer.button_click.play_withoutGM(audioPlayer);
    }

      /// <summary>
      /// Index picks the ParticleExamples entry; an empty or missing array makes this do nothing.
      /// </summary>
      public void createEffect(int index,Vector3 effect_pos)  
    {  
       // Only the missing or empty case is guarded, so index must lie within ParticleExamples;
       // ChangePanelAndButton passes 0.
       if (ParticleExamples == null || ParticleExamples.Length == 0)  
       {  
                   return;  
       }  
    
       // Instantiated with no parent, so the localPosition set below acts as a world position.
       GameObject effect = (GameObject)UnityEngine.Object.Instantiate(ParticleExamples[index]);  
    
        if (effect == null)  
        {  
            return;  
        }  
        effect.SetActive(true);  
        ParticleSystem particleSystem = effect.GetComponent<ParticleSystem>();  
        // Only a looping particle system gets a Lifespan component added; non-looping copies are
        // left unchanged.
        if (particleSystem!=null && particleSystem.loop)  
        {  
            particleSystem.gameObject.AddComponent<Lifespan>();  
        }  
        // Takes x and y from the button's world position and keeps the copy's own z.
        effect.transform.localPosition = new Vector3(effect_pos.x,effect_pos.y,effect.transform.localPosition.z);  
    
        onScreenParticles.Add(effect);  
    }  
    
    IEnumerator CheckForDeletedParticles()  
    {  
       while (true)  
       {  
           // Passes run five seconds apart, so destroyed effects can remain as null entries for up
           // to that long.
           yield return new WaitForSeconds(5);  
           
           // Walks backwards so RemoveAt does not shift entries still waiting to be checked.
           for (int i=onScreenParticles.Count-1; i>=0; i--)  
           {  
              // Destroyed Unity objects compare equal to null, which is how removed effects are
              // detected.
              if (onScreenParticles[i] == null)  
              {  
                  onScreenParticles.RemoveAt(i);  
              }  
           }  
       }  
    } 

}
