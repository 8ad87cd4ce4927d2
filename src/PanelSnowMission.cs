/*
 * Shows the snow-collection reward panel. It compares the stored "SnowTotalNumber" with the
 * threshold of the next unclaimed reward in SnowMissionGameData, and shows either the collect
 * button or the reward button. SnowPanelShow creates a hidden banner. When that banner loads,
 * OnBannerLoadedAction stores its id in GameDataManager.banner_id and shows it only if this panel
 * is still active. rewardBtnClick advances the stored "SnowRewardNomber" index, and after a
 * two-second effect HidePanel1 reruns showSprite to show the next reward. CLoseLayer destroys the
 * banner and asks DownPanelManager to refresh its snow label.
 */
using UnityEngine;
using System.Collections;

public class PanelSnowMission : MonoBehaviour {

    public GameObject GameMap;
    public GameObject SnowPanel;
    public GameObject CollectBtn;
    public GameObject RewardBtn;
    public Sprite[] sprites;
    public GameObject SnowSprite;
    public UILabel textlbl;
    public UILabel num;
    public ParticleSystem particleSnow;
    public ParticleSystem particleSnow1;
    public GameObject shieldLayer;
    GoogleMobileAdBanner banner1;
    public AudioPlayer ap;

	public DownPanelManager downManage;

    public UILabel snowBarNumber;



    /// <summary>
    /// Each string is used both as the label text and as the localization term key.
    /// </summary>
    string collectStr = "You will be rewarded by collecting";
    string rewardStr = "Enjoy the reward for collecting";
    public void SnowPanelShow()
    {

        initBannerAds();
        snowBarNumber.text = PlayerPrefs.GetInt("SnowTotalNumber", 0).ToString();
        gameObject.SetActive(true);
        ap.button_click.play_withoutGM(ap);
        showSprite();
        if (Guidedata.guide_state)
        {
            Guidedata.guide_state_selectlayer_waiting = true;
        }
    }

    private void initBannerAds()
    {
        // A banner from an earlier opening, loaded or not, goes before the new one is made.
        if (banner1 != null)
        {
            banner1.OnLoadedAction -= OnBannerLoadedAction;
            GoogleMobileAd.DestroyBanner(banner1.id);
        }
        banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        banner1.OnLoadedAction += OnBannerLoadedAction;
        // With ShowOnLoad off, a loaded banner waits for the callback, which checks whether the
        // panel is still open.
        banner1.ShowOnLoad = false;
    }

    private void OnBannerLoadedAction(GoogleMobileAdBanner banner)
    {

        Debug.Log("banner id:" + banner.id);
        // Unsubscribes so each banner runs this callback at most once.
        banner.OnLoadedAction -= OnBannerLoadedAction;
        GameDataManager.banner_id = banner.id;

        if (gameObject.activeSelf)
        {
            banner1.Show();
        }
    }

    public void showSprite()
    {
        int snowTotalnumber = PlayerPrefs.GetInt("SnowTotalNumber", 0);
        int rewardIndex = PlayerPrefs.GetInt("SnowRewardNomber", 0);
        // SnowRewardNomber indexes the reward tables; once the last reward is claimed it equals their
        // length, and the last reward is shown with nothing left to claim.
        bool allClaimed = rewardIndex >= SnowMissionGameData.snowNumber.Count;
        if (allClaimed) rewardIndex = SnowMissionGameData.snowNumber.Count - 1;
        // The reward button appears only while rewards remain and the snow total has reached the
        // current threshold. For example, a threshold of 50 with 60 snow shows the reward button.
        if (!allClaimed && snowTotalnumber >= SnowMissionGameData.snowNumber[rewardIndex])
        {
            CollectBtn.gameObject.SetActive(false);
            RewardBtn.gameObject.SetActive(true);
            textlbl.text = rewardStr;
            textlbl.GetComponent<I2.Loc.Localize>().SetTerm(rewardStr);
        }
        else
        {
            CollectBtn.gameObject.SetActive(true);
            RewardBtn.gameObject.SetActive(false);
            textlbl.text = collectStr;
            textlbl.GetComponent<I2.Loc.Localize>().SetTerm(collectStr);
        }
        // rewardSprite, spriteNumber and snowNumber are all read at rewardIndex, so an index that
        // is valid for snowNumber must also be valid for the other two tables.
        SnowSprite.transform.Find("Sprite").GetComponent<UISprite>().spriteName = sprites[SnowMissionGameData.rewardSprite[rewardIndex]].name;
        SnowSprite.transform.Find("Label").GetComponent<UILabel>().text = "x"+SnowMissionGameData.spriteNumber[rewardIndex].ToString();
        num.text = SnowMissionGameData.snowNumber[rewardIndex].ToString();
        // The reward icon scales up from zero over 0.8 s. HidePanel then turns the particles and
        // the shield off after two seconds.
        iTween.ScaleFrom(SnowSprite.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", .8f));
        particleSnow.gameObject.SetActive(true);
        StartCoroutine("HidePanel");
        
    }
    IEnumerator HidePanel()
    {
        yield return new WaitForSeconds(2);
        particleSnow.gameObject.SetActive(false);
        shieldLayer.SetActive(false);

    }

    public void CLoseLayer()
    {
        ap.button_click.play_withoutGM(ap);
        gameObject.SetActive(false);
        if (banner1 != null)
        {
            banner1.OnLoadedAction -= OnBannerLoadedAction;
            GoogleMobileAd.DestroyBanner(banner1.id);
        }

		downManage.setSnowLblText (); 
    }

    public void rewardBtnClick()
    {
        // Adds one to the stored index on every click. showSprite clamps an index at or past the
        // end of the table for display.
        PlayerPrefs.SetInt("SnowRewardNomber", (PlayerPrefs.GetInt("SnowRewardNomber", 0)+1));
        particleSnow1.gameObject.SetActive(true);
        shieldLayer.SetActive(true);
        ap.button_click.play_withoutGM(ap);
        StartCoroutine("HidePanel1");
    }

    /// <summary>
    /// Reruns showSprite after two seconds, which restarts HidePanel. That is what clears the
    /// shield raised by rewardBtnClick, about two seconds later.
    /// </summary>
    IEnumerator HidePanel1()
    {
        yield return new WaitForSeconds(2);
        particleSnow1.gameObject.SetActive(false);
        showSprite();        

    }
}
