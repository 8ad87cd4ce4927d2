/*
 * Runs the heads-up display and menus of one puzzle level. Start loads saved settings, turns the
 * win conditions found on the same GameObject into a goal list (typeList) and fills the goal
 * slots. During play, other code reports progress through the update methods, which redraw labels,
 * the star bar and checkmarks. When moves or time run out, showBuyMorePanel offers more for coins
 * or a video; declining ends the level through wc.noBuyMoves. showWinOrLose opens the lose panel,
 * or the win panel (after any level reward), which also saves records and the level streak.
 * Pausing freezes Time.timeScale and shows a banner, every exit loads the map scene, and
 * interstitial ads run only on even levels from 4 up.
 */
using System;
using System.Collections;
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;
using PathologicalGames;

public class GameUIManager : MonoBehaviour
{
	/// <summary>
	/// Indexed by goal count minus one: InitTargetPanel activates the group for N goals and uses
	/// its children, in order, as the N goal slots.
	/// </summary>
	public GameObject[] topTargetGroup;

	[Space(20)]
	public GameObject topMoveScoreTarget;
	public UILabel topMoveTargetSocre;

	[Space(20)]
	public GameObject topTimeScoreTarget;
	public UILabel topTimeTargetSocre;

	[Space(20)]
	public GameObject topTypeTarget;

	[Space(20)]
	public GameObject topShadowTarget;
	public UILabel topShadowLable;
	public UISprite shadowEnough;

	[Space(20)]
	public GameObject topTreasureTarget;
	public UILabel  topTreasureLable;
	public UISprite TreasureEnough;

	[Space(20)]
	public UISprite FillBar;
	public UILabel ScoreLable;

	public UILabel timeleftLable;
	public UILabel moveleftLable;
	public UISprite[] star_on;

	public UILabel combotxt;
	public GameObject zuihouFive;

	[Space(20)]
	public UISprite[] normalpiece_skin;
	public UISprite randomMonster_skin;
	public UISprite[] Treasure_skin;
	public UISprite shade_skin;
	public UISprite boss_skin;
	public UISprite[] upMonster_skin;
	public UISprite lollipop_skin;
	public UISprite Christmastree_skin;
	public UISprite colorJelly_skin;
	public UISprite specialHV_skin;
	public UISprite specialBoom_skin;
	public UISprite specialRainbow_skin;

	public GameObject ExitGamePanel;

	public GameObject[] PauseButtons;
	public GameObject[] BGMButtons;
	public GameObject[] SoundButtons;
	public GameObject GameWinPanel;
	public GameObject[] whiteBG;
	public UILabel currentScore;
	public GameObject GameLosePanel;
	public GameObject buyMorePanel;
	public GameObject monsterwon;
	public GameObject timeboontrigger;

	public GameObject NoMoreCoin;
	public AudioPlayer audioPlayer;

	public GameObject LevelLabel;
	public UILabel LevelNum;
	public UILabel WinPanel_LevelNum;
	public UILabel LosePanel_LevelNum;

	public UILabel CoinNumLabel;
	public GameObject suggest_panel;
	public GameObject TargetBackGroup;
	public GameObject PausePanel;
	public GameObject PanelBG;
	public GameObject targetCompleted;

	/// <summary>
	/// These three components are taken from this same GameObject in Awake, so they are set before
	/// Start and before any UI callback runs.
	/// </summary>
	private WinningConditions wc;
	private GameManager gm;
	private GEAControlr GEAcontrolr;

	private long TotalScore = 0;

	/// <summary>
	/// Fraction of the star bar filled, recomputed from typeCurrentCount on every score update.
	/// </summary>
	private float currentFill = 0f;

	/// <summary>
	/// oriScale is this object's scale at Start, and newSize is 1.5 times it, the peak size of the
	/// combo pop-in.
	/// </summary>
	private Vector3 oriScale;
	private Vector3 newSize;

	/// <summary>
	/// Goal slot objects in child order; slot i shows goal typeList[i], and
	/// changeTopTargetTypeLable and getSlotUIPostion look slots up here.
	/// </summary>
	[HideInInspector]
	public List<GameObject> grouplist = new List<GameObject>();


	/// <summary>
	/// Global saved settings and per-level records loaded in Start; music, sound and the win
	/// records are read and written through it.
	/// </summary>
	GameDataEditor.GDEglobal_dataData data;

	/// <summary>
	/// ac, bac, bearlife and attack_left are chosen in Start from the paired arrays: element 0 when
	/// no pet is selected, element 1 when one is.
	/// </summary>
	private AnimationConterol		ac;
	public	AnimationConterol[]  	acs;
	public	GameObject				GirlAnimationPanel;
	public	GameObject				GirlAndPetsAnimationPanel;

	public	GameObject				BearAnimationPanel;
	public	GameObject           	BearAndPetAnimationPanel;
	[HideInInspector]
	public	UISprite				bearlife;
	public	UISprite[]              bearlifes;
	[HideInInspector]
	public	UISprite				attack_left;
	public	UISprite[]              attack_lefts;
	[HideInInspector]
	public	BearAnimationControl	bac;
	public	BearAnimationControl[]  bacs;
	[HideInInspector]
	public UILabel					attack_left_Label;

	[HideInInspector]
	public int typeToGet = 0;
	/// <summary>
	/// One entry per goal as [goalKind, subIndex, count], where subIndex is -1 for kinds that have
	/// no variants.
	/// </summary>
	[HideInInspector]
	public List<List<int>> typeList = new List<List<int>> ();
	[HideInInspector]
	public List<int> numtogetList = new List<int> ();

	GoogleMobileAdBanner banner1 ;
	bool IsInterstisialsAdReady = false;
	public	GameObject              PanelAds;
	public	GameObject              Panelrew;

	/// <summary>
	/// Sum of all goal counts, the base of the star thresholds in updateScoreLable.
	/// </summary>
	int typeTotalCount = 0;
	/// <summary>
	/// Progress toward typeTotalCount; updateScoreLable reads it to fill the bar and light stars.
	/// </summary>
	[HideInInspector]
	public int typeCurrentCount = 0;

	public GameObject				RewardPetPanel;

	[HideInInspector]
	public int current_lv_score;
	/// <summary>
	/// Bear attacks spawn this effect at BearPos and fly it to the hit cell.
	/// </summary>
	public GameObject BearAttackEffect;
	public Transform BearPos;


	[Space(20)]
	public GameObject[] PropertyText_num;
	public GameObject[] PropertyCoin;

	/// <summary>
	/// Highest star count reached this level, 0 to 3, handed to the win dialog and the saved
	/// records.
	/// </summary>
	private int starStatus = 0;

	void OnApplicationPause (bool pause_state)
	{
		// Losing focus during play opens the pause panel. Any other focus change resets the time
		// scale, unless the pause panel is open.
		if (pause_state && gm.gameState != GameState.GameOver) {
			showPausePanel ();
		}
		else if (!PausePanel.activeSelf) {
			Time.timeScale = 1.0f;
		}
	}

	void Awake ()
	{
		wc = GetComponent<WinningConditions> ();
		gm = GetComponent<GameManager> ();
		GEAcontrolr = GetComponent<GEAControlr> ();
		// Ads are set up only on levels whose scene name is an even number of at least 4, such as
		// 4, 6 or 8; a scene name that is not an integer makes int.Parse throw here.
		if (int.Parse (Application.loadedLevelName) >= 4 && int.Parse (Application.loadedLevelName) % 2 == 0) {
			initAds ();
		}
	}

	void initAds ()
	{
		// Interstitials from both ad sources start loading here so they can be ready by the end of
		// the level; the loaded and opened events keep IsInterstisialsAdReady current.
		GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
		GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
		GoogleMobileAd.OnAdInAppRequest += OnInAppRequest;

		GoogleMobileAd.StartInterstitialAd ();
		GoogleMobileAd.LoadInterstitialAd ();

		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
	}

	void OnDestroy ()
	{
		// Releases the static ad handlers that initAds added.
		GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
		GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
		GoogleMobileAd.OnAdInAppRequest -= OnInAppRequest;
	}

	void initBannerAds ()
	{
		// Creates the bottom banner without showing it; OnBannerLoadedAction shows it only if the
		// pause panel is still open once it loads.
		banner1 = GoogleMobileAd.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		banner1.OnLoadedAction += OnBannerLoadedAction;
		banner1.ShowOnLoad = false;
	}

	private void OnBannerLoadedAction (GoogleMobileAdBanner banner)
	{
		Debug.Log ("banner id:" + banner.id);

		// Unsubscribes at once, so this runs only once for each banner.
		banner.OnLoadedAction -= OnBannerLoadedAction;

		//下载完成自动加上banner到游戏中
		if(PausePanel.activeSelf){
			banner.Show();
		}
	}

	void OnInterstisialsLoaded ()
	{
		IsInterstisialsAdReady = true;
	}

	void OnInterstisialsOpen ()
	{
		IsInterstisialsAdReady = false;
	}

	void OnInAppRequest(string productId)
	{
		Debug.Log("In App Request for product Id: " + productId + " received");
		GoogleMobileAd.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}

	void showWinAds ()
	{
		// Range with int bounds excludes the upper bound, so this gives 0 or 1 and each ad path is
		// taken half the time; the second shows nothing when its ad is not ready.
		int i = UnityEngine.Random.Range(0,2);
		if(i == 0) {
			GoogleMobileAd.ShowInterstitialAd ();
		} else {
			if(AppLovin.IsIncentInterstitialReady()) {
				Debug.Log("AppLovin Interstitial Ads is Ready");
				AppLovin.ShowInterstitial();
			} else {
				Debug.Log("AppLovin Interstitial Ads is not Ready");
			}
		}
	}

	void showLoseAds ()
	{
		// Picks 0, 1 or 2 evenly. Choice 2 only opens the rewarded-video offer, and only when a
		// video is preloaded; VistVideioAddMoves or CancelVistVideioAddMoves then answers it.
		int adChoice =  UnityEngine.Random.Range(0, 3);
		if (adChoice == 0) {
			GoogleMobileAd.ShowInterstitialAd ();
		} else if(adChoice == 1) {
			if(AppLovin.IsIncentInterstitialReady()) {
				Debug.Log("AppLovin Interstitial Ads is Ready");
				AppLovin.ShowInterstitial();
			} else {
				Debug.Log("AppLovin Interstitial Ads is not Ready");
			}
		} else if(adChoice == 2) {
			if(AppLovin.IsPreloadedInterstitialVideo()) {
				GameObject ChoiceView = PanelAds.transform.Find ("PanelEarnmoves").gameObject;
				ChoiceView.SetActive (true);
			}
		}

		// Whatever ad was chosen, the level is put into finalizing and ended here; accepting the
		// video offer later undoes this by restarting play.
		gm.canMove = false;
		gm.gameState = GameState.GameFinalizing;
		wc.setIsGameOver (true);
		wc.isBuy = 2;

		wc.noBuyMoves ();
	}

	public void VistVideioAddMoves ()
	{
		audioPlayer.coin_use.play ();

		buyMorePanel.SetActive (false);
		monsterwon.SetActive (false);
		timeboontrigger.SetActive (false);
		// The reward depends on what ran out: 3 more moves for type 0, with the label set to the
		// moves still left, 10 more seconds for type 1, and nothing for type 2.
		if (wc.noMoreType == 0) {
			wc.allowedMoves += 3;
			updateMovedLable (wc.allowedMoves - gm.moves);
		} else if (wc.noMoreType == 1) {
			wc.TimeGiven += 10;
		} else if (wc.noMoreType == 2) {
			
		}
		// Undoes the ending set by showLoseAds: marks a purchase, reopens input and the active
		// state, restarts the win-condition check loop and idles the animation, the same sequence
		// buyMoreConfirm uses.
		wc.isBuy = 1;
		gm.canMove = true;
		gm.gameState = GameState.GameActive;
		wc.setIsGameOver (false);
		wc.startThisGame ();
		wc.StartCoroutine ("routineCheck");
		makeAinmationIdle ();
	}

	public void CancelVistVideioAddMoves ()
	{
		// Ends the level the same way the tail of showLoseAds does.
		gm.canMove = false;
		gm.gameState = GameState.GameFinalizing;
		wc.setIsGameOver (true);
		wc.isBuy = 2;

		wc.noBuyMoves ();
	}

	void OnInterstitialLoaded()
	{
		Debug.Log("OnInterstitialLoaded catched with C# Actions usage");
	}

	//销毁广告
	public void DestroyAdsView ()
	{
		// Clearing the field makes repeat calls do nothing and lets showPausePanel create a new
		// banner.
		if (banner1 != null) {
			GoogleMobileAd.DestroyBanner (banner1.id);
			banner1 = null;
		}
	}
	// Use this for initialization
	void Start ()
	{
		// If the data can't be loaded, Start returns before any HUD setup, so goals, labels and
		// the ac and bac references stay unset.
		if (!GDEDataManager.Init ("12Animal_data")) {
			Debug.Log ("Status: Something went wrong. GDEDataManager was not initialized!");
			return;  
		}
		if (!GDEDataManager.DataDictionary.TryGetCustom (GDEItemKeys.global_data_global_item, out data)) {
			Debug.Log ("Status: Something went wrong. Couldn't load Read Scene data!");
			return;
		}
		// Goals are built first because this fills typeList, typeTotalCount and grouplist, which
		// every later label update relies on.
		choiceToptargetPanel ();
		oriScale = this.gameObject.transform.localScale;
		combotxt.transform.localScale = Vector3.zero;
		newSize = Vector3.Scale (oriScale, new Vector3 (1.5f, 1.5f, 1.5f));

		initSoundAndMusicButton ();

		LevelNum.text = Application.loadedLevelName;
		// Places the level label under the board from its size, using integer division. Example:
		// width 9 and height 9 give x = (4 - 2) * 3 = 6 and y = -4 * 3.2 + 0 = -12.8; height 8
		// gives y = -12.8 + 1.5 = -11.3, because an even height adds the extra 1.5.
		LevelLabel.transform.localPosition = new Vector3 ((gm.boardWidth / 2 - 2) * 3, -gm.boardHeight / 2 * 3.2f + (-gm.boardHeight % 2 + 1) * 1.5f, 79);

		// -1 means no pet is selected: the solo girl or bear panel is shown and element 0 of each
		// paired array is used; with a pet, element 1 is used.
		if(PetGameData.current_click_pet_ID==-1){
			if(wc.isAttackBearGame){
				BearAnimationPanel.SetActive(true);
			}
			else{
				GirlAnimationPanel.SetActive(true);
			}
			ac= acs[0];
			bac=bacs[0];
			bearlife = bearlifes[0];
			attack_left = attack_lefts[0];
		}
		else{
			GirlAndPetsAnimationPanel.SetActive(true);
			if(wc.isAttackBearGame){
				BearAndPetAnimationPanel.SetActive(true);
			}
			else{
				GirlAndPetsAnimationPanel.transform.FindChild("GirlAnimations1").gameObject.SetActive(true);
			}
			ac= acs[1];
			bac=bacs[1];
			bearlife = bearlifes[1];
			attack_left = attack_lefts[1];
		}

		// The attack countdown label starts at wc.AttackCount, and countdonwAttack counts it down
		// from there.
		if(wc.isHaveAttackCount){
			attack_left.gameObject.SetActive(true);
			attack_left_Label = attack_left.transform.FindChild("Label").GetComponent<UILabel>();
			attack_left_Label.text = wc.AttackCount.ToString();
		}

		// Stars start hidden; updateScoreLable turns them on as progress passes each threshold.
		for (int i = 0; i < 3; i++) {
			star_on[i].gameObject.SetActive (false);
		}
		//更新道具
		for(int i=1;i<6;i++){
			changePropertystatus(i);
		}

		updateMovedLable (wc.allowedMoves);
		changeCoinNumLabel ();
	}

	// Update is called once per frame
	void Update ()
	{			//按返回键弹框
		// GetKey stays true on every frame the key is held; showPausePanel returns early when the
		// panel is already open, so holding the key does not repeat the pause.
		if (Input.GetKey (KeyCode.Escape) && gm.gameState != GameState.GameOver) {
			showPausePanel ();
		}
	}

	void choiceToptargetPanel(){
		//准备 收集数据
		if (wc.isGetTypesGame) {
			// Only colours with a positive count become goals, and the colour index is kept as
			// subIndex so the matching skin and count can be found. Example: numToGet {0, 12, 0,
			// 8} adds [1,1,12] and [1,3,8] and raises typeTotalCount by 20.
			for (int i = 0; i < wc.numToGet.Length; i++) {
				List<int> cellState = new List<int> ();
				if (wc.numToGet [i] > 0) {
					cellState.Add (1);
					cellState.Add (i);
					cellState.Add (wc.numToGet [i]);
					typeList.Add (cellState);
					typeTotalCount += wc.numToGet [i];
				}
			}
		}
		// Goal kinds are numbered 1 to 12 in this fixed order, which is also their order on the
		// panel; InitTargetPanel maps each number back to its icon.
		if (wc.isRandomMonsterGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (2);
			cellState.Add (-1);
			cellState.Add (wc.randomMonsterNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.randomMonsterNeed;
		}
		if (wc.isTreasureGame) {
			for (int i = 0; i < wc.spawnTreasuerType.Length; i++) {
				if (wc.spawnTreasuerType [i] > 0) {
					List<int> cellState = new List<int> ();
					cellState.Add (3);
					cellState.Add (i);
					cellState.Add (wc.spawnTreasuerType [i]);
					typeList.Add (cellState);
					typeTotalCount += wc.spawnTreasuerType [i];
				}
			}
		}
		if (wc.isClearShadedGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (4);
			cellState.Add (-1);
			cellState.Add (wc.shadesRequiredNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.shadesRequiredNeed;
		}
		// A boss is a single goal with a count of 1.
		if (wc.isBossGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (5);
			cellState.Add (1);
			cellState.Add (1);
			typeList.Add (cellState);
			typeTotalCount += 1;
		}
		if (wc.isUpMonsterGame) {
			for (int i = 0; i < wc.upMonsterCollected.Length; i++) {
				if (wc.upMonsterCollected [i] > 0) {
					List<int> cellState = new List<int> ();
					cellState.Add (6);
					cellState.Add (i);

					cellState.Add (wc.upMonsterCollected [i]);
					typeList.Add (cellState);
					typeTotalCount += wc.upMonsterCollected [i];
				}
			}
		}
		if (wc.isLollipopGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (7);
			cellState.Add (-1);
			cellState.Add (wc.lollipopNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.lollipopNeed;
		}
		if (wc.isChristmasTreeGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (8);
			cellState.Add (-1);
			cellState.Add (wc.christmasTreeRequiredNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.christmasTreeRequiredNeed;
		}
		if (wc.isColorJellyGame) {
			List<int> cellState = new List<int> ();
			cellState.Add (9);
			cellState.Add (-1);
			cellState.Add (wc.needColorJelly);
			typeList.Add (cellState);
			typeTotalCount += wc.needColorJelly;
		}
		if (wc.isCollectSpecialHV) {
			List<int> cellState = new List<int> ();
			cellState.Add (10);
			cellState.Add (-1);
			cellState.Add (wc.SpecialHVNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.SpecialHVNeed;
		}
		if (wc.isCollectSpecialBoom) {
			List<int> cellState = new List<int> ();
			cellState.Add (11);
			cellState.Add (-1);
			cellState.Add (wc.SpecialBoomNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.SpecialBoomNeed;
		}
		if (wc.isCollectSpecialRainbow) {
			List<int> cellState = new List<int> ();
			cellState.Add (12);
			cellState.Add (-1);
			cellState.Add (wc.SpecialRainbowNeed);
			typeList.Add (cellState);
			typeTotalCount += wc.SpecialRainbowNeed;
		}

		//收集的数据
		InitTargetPanel (typeList);
	}

	void InitTargetPanel (List<List<int>> typeList)
	{
		// The group is chosen by goal count, so at least one goal must exist and topTargetGroup
		// needs a group for each count used; with no goals the index is -1 and the lookup throws.
		GameObject panelGroup = topTargetGroup [typeList.Count - 1];
		panelGroup.SetActive (true);
		// Children are added in transform order, which must match the slot order that the count
		// child names follow.
		foreach (Transform child in panelGroup.transform) {
			grouplist.Add (child.gameObject);
		}

		// Each kind sets its slot icon from the kind's skin and shows its full starting count.
		for (int i = 0; i < typeList.Count; i++) {
							
			GameObject item = grouplist [i];
			UISprite icon = item.GetComponent<UISprite> ();
			int goalKind = typeList [i] [0];
			int subIndex = typeList [i] [1];
			if (goalKind == 1) {

				icon.spriteName = normalpiece_skin [subIndex].spriteName;

				changeTopTargetTypeLable (i, wc.numToGet [subIndex]);

			} else if (goalKind == 2) {
				icon.spriteName = randomMonster_skin.spriteName;
				changeTopTargetTypeLable (i, wc.randomMonsterNeed);
			} else if (goalKind == 3) {
				icon.spriteName = Treasure_skin [subIndex].spriteName;
				changeTopTargetTypeLable (i, wc.spawnTreasuerType [subIndex]);
			} else if (goalKind == 4) {
				icon.spriteName = shade_skin.spriteName;
				changeTopTargetTypeLable (i, wc.shadesRequiredNeed);
			} else if (goalKind == 5) {
				icon.spriteName = boss_skin.spriteName;
				changeTopTargetTypeLable (i, 1);
			} else if (goalKind == 6) {
				icon.spriteName = upMonster_skin [subIndex].spriteName;
				changeTopTargetTypeLable (i, wc.upMonsterCollected [subIndex]);
			} else if (goalKind == 7) {
				icon.spriteName = lollipop_skin.spriteName;
				changeTopTargetTypeLable (i, wc.lollipopNeed);
			} else if (goalKind == 8) {
				icon.spriteName = Christmastree_skin.spriteName;
				changeTopTargetTypeLable (i, wc.christmasTreeRequiredNeed);
			} else if (goalKind == 9) {
				icon.spriteName = colorJelly_skin.spriteName;
				changeTopTargetTypeLable (i, wc.needColorJelly);
			} else if (goalKind == 10) {
				icon.spriteName = specialHV_skin.spriteName;
				changeTopTargetTypeLable (i, wc.SpecialHVNeed);
			} else if (goalKind == 11) {
				icon.spriteName = specialBoom_skin.spriteName;
				changeTopTargetTypeLable (i, wc.SpecialBoomNeed);
			} else if (goalKind == 12) {
				icon.spriteName = specialRainbow_skin.spriteName;
				changeTopTargetTypeLable (i, wc.SpecialRainbowNeed);
			}

		}


	}

	//剩余数量
	public void changeTopTargetTypeLable (int index, int leftCount)
	{
		
		// Returns without effect when called before the slots exist.
		if (grouplist.Count <= 0) {
			return;
		}
		GameObject item = grouplist [index];

		if (leftCount > 0) {
			UILabel leftNumLabel;
			// Slot 0 names its children "count" and "enough", while slot i uses "count i" and
			// "enough i", for example "count 2".
			if (index == 0) {
				leftNumLabel = item.transform.Find ("count").GetComponent<UILabel> ();
			} else {
				leftNumLabel = item.transform.Find ("count " + index).GetComponent<UILabel> ();
			}
			leftNumLabel.text = leftCount.ToString ();
			// In bear games the number is hidden and the checkmark branch below never swaps, so no
			// goal shows progress there.
			if (wc.isAttackBearGame) {
				leftNumLabel.gameObject.SetActive (false);
			}
		} else {
			GameObject countState ;
			if (index == 0) {
				countState = item.transform.Find ("count").gameObject;
			} else {
				countState = item.transform.Find ("count " + index).gameObject;
			}

			GameObject CheckmarkState;
			if (index == 0) {
				CheckmarkState = item.transform.Find ("enough").gameObject;
			} else {
				CheckmarkState = item.transform.Find ("enough " + index).gameObject;
			}
			// Checking the checkmark first makes the swap and the sound happen once, however often
			// a zero count is reported.
			if (!CheckmarkState.activeSelf && !wc.isAttackBearGame) {
				countState.SetActive(false);
				CheckmarkState.SetActive (true);
				audioPlayer.misssionComplateOne.play_withoutGM (audioPlayer);
			}
		}

	}

	public void updateScoreLable (long score)
	{
		TotalScore = wc.scoreMilestone3;

		// The star bar runs to 120% of the goal total, truncated. Example: 10 goals give 12, so
		// stars light at 4, 8 and 12 items collected and the bar is full at 12.
		int totalcount = (int)(typeTotalCount* 1.2f);


		// With no goals the bar, score label and stars are all left untouched.
		if (totalcount <= 0) {
			return;
		}
		currentFill = (float)typeCurrentCount / (float)totalcount;
		FillBar.fillAmount = currentFill;

		// The label text must parse as an integer; it is rewritten only when the score has
		// changed.
		if (int.Parse (ScoreLable.text) != score) {
			ScoreLable.text = score.ToString ();
		}

		// The thresholds are a third and two thirds of totalcount, compared without integer division
		// so none drops to zero. The activeSelf checks make each star and its sound fire only once.
		// starStatus keeps the highest star reached.
		if (typeCurrentCount * 3 >= totalcount && !star_on [0].gameObject.activeSelf) {
			starStatus = 1;
			star_on [0].gameObject.SetActive (true);
			audioPlayer.get_OneStar.play_withoutGM (audioPlayer);
		}
		if (typeCurrentCount * 3 >= totalcount * 2 && !star_on [1].gameObject.activeSelf) {
			starStatus = 2;
			star_on [1].gameObject.SetActive (true);
			audioPlayer.get_OneStar.play_withoutGM (audioPlayer);
		}
		if (typeCurrentCount >= totalcount && !star_on [2].gameObject.activeSelf) {
			starStatus = 3;
			star_on [2].gameObject.SetActive (true);
			audioPlayer.get_OneStar.play_withoutGM (audioPlayer);
		}
	}

	public IEnumerator displayCombo (int num)
	{  
		// Runs for about 1.5 s: pops the label up to newSize in 0.5 s, eases it back to oriScale,
		// and a second later hides it again by scaling to zero.
		combotxt.transform.localScale = Vector3.zero;

		combotxt.text = "Combo\n" + num.ToString ();
		LeanTween.scale (combotxt.gameObject, newSize, 0.5f).setEase (LeanTweenType.easeOutElastic);
		yield return new WaitForSeconds (0.5f);
		LeanTween.scale (combotxt.gameObject, oriScale, 0.5f).setEase (LeanTweenType.easeOutElastic);
		yield return new WaitForSeconds (1f);
		combotxt.gameObject.transform.localScale = Vector3.zero;
	}


	public void updateTimeLable (float timeleft)
	{
		timeleftLable.text = timeleft.ToString ();
	}

	public void updateMovedLable (int moveleft)
	{
		// Same parse rule as the score label: the moves label text must be an integer.
		if (int.Parse (moveleftLable.text) != moveleft) {
			moveleftLable.text = moveleft.ToString ();
		}

		// The last-five-moves notice appears only on the exact value 5, and only when the win
		// conditions allow it.
		if (moveleft == 5 && wc.CanPopLeftSteps) {
			zuihouFive.SetActive (true);
		}
	}

	public void updateShadesLable (int shadesCount)
	{
		// Once the count reaches zero the label gives way to a checkmark; the activeSelf check
		// keeps the completion sound to one play.
		if (shadesCount > 0) {
			topShadowLable.text = shadesCount.ToString ();
		} else if (!shadowEnough.gameObject.activeSelf) {
			shadowEnough.gameObject.SetActive (true);
			topShadowLable.gameObject.SetActive (false);
			audioPlayer.misssionComplateOne.play_withoutGM (audioPlayer);
		}
	}

	public void updateTreasureLable (int treasure)
	{
		// Works like updateShadesLable: a positive count is shown, zero swaps in the checkmark and
		// plays the sound once.
		if (treasure > 0) {
			topTreasureLable.text = treasure.ToString ();
		} else if (!TreasureEnough.gameObject.activeSelf) {
			topTreasureLable.gameObject.SetActive (false);
			TreasureEnough.gameObject.SetActive (true);
			audioPlayer.misssionComplateOne.play_withoutGM (audioPlayer);
		}
	}
	/// <summary>
	/// 暂停界面相关
	/// </summary>
	public void ExitGame ()
	{
		audioPlayer.button_click_ok.play ();
		// Restores time before leaving, since the pause panel froze it, and clears the shared
		// pause flag with it.
		if (Time.timeScale == 0.0f) {
			Commondata.pause = false;
			Time.timeScale = 1.0f;
		}
		DestroyAdsView ();
		TitlePath.isMoved = false;
		Application.LoadLevel ("map");
		// Quitting a level costs a heart, the same as losing one.
		subtractHeart ();
	}

	public void ExitPanelClose ()
	{
		if (Time.timeScale == 0.0f) {
			Commondata.pause = false;
			Time.timeScale = 1.0f;
		}
		changePauseButtons ();
		audioPlayer.button_click_ok.play ();
	}

	public void showPausePanel ()
	{
		if (PausePanel.activeSelf) {
			return;
		}
		// timeScale 0 freezes time-based play; OnApplicationPause and hidePausePanel read the
		// panel's active state to decide whether to resume.
		Time.timeScale = 0.0f;
		Commondata.pause = true;

		PausePanel.SetActive (true);
		PanelBG.SetActive (true);
		// A banner is created at most once per pause and destroyed again when the panel closes.
		if(banner1 == null){
			initBannerAds();
		}
		//设置声音被按下
		audioPlayer.button_click_ok.play ();
		audioPlayer.button_click_ok.canPlay = true;
		audioPlayer.bgmPlayer.Pause ();
		audioPlayer.enableMusic = false;
	}

	public void hidePausePanel ()
	{
		if (!PausePanel.activeSelf) {
			return;
		}
		Time.timeScale = 1.0f;
		Commondata.pause = false;
		PausePanel.SetActive (false);
		PanelBG.SetActive (false);
		//销毁banner
		if(banner1 != null){
			GoogleMobileAd.DestroyBanner(banner1.id);
			banner1 = null;
		}
		//设置声音被按下
		audioPlayer.button_click_ok.play ();
		audioPlayer.button_click_ok.canPlay = true;
		// Music resumes only when the saved setting allows it.
		if (data.isMusicOn) {
			audioPlayer.bgmPlayer.Play ();
			audioPlayer.enableMusic = true;
		}
	}

	public void changePauseButtons ()
	{
		// Element 0 shows while play runs and element 1 while time is frozen.
		if (Time.timeScale == 0.0f) {
			PauseButtons [0].SetActive (false);
			PauseButtons [1].SetActive (true);
		} else {
			PauseButtons [0].SetActive (true);
			PauseButtons [1].SetActive (false);
		}
	}
	/// <summary>
	/// 赢了一关
	/// </summary>
	public void GotoNextLevel ()
	{
		DestroyAdsView ();
		audioPlayer.button_click_ok.play ();
		TitlePath.isMoved = true;
		// Advances the stored level by one and sets isGotoPlayPanel before loading the map, as
		// RestartGame does without advancing the level.
		Singleton<GameDataManager>.Instance.setLevelNumber (Singleton<GameDataManager>.Instance.getLevelNumber () + 1);

		Commondata.isGotoPlayPanel = true;
			
		Application.LoadLevel ("map");
	}
	/// <summary>
	/// 赢的界面
	/// </summary>
	public void CloseWinPanel ()
	{
		DestroyAdsView ();
		audioPlayer.button_click_canel.play ();
		TitlePath.isMoved = false;
		Application.LoadLevel ("map");
	}
	/// <summary>
	/// 输的界面
	/// </summary>
	public void CloseLosePanel ()
	{
		DestroyAdsView ();
		audioPlayer.button_click_canel.play ();
		Application.LoadLevel ("map");
	}
	/// <summary>
	/// 重玩
	/// </summary>
	public void RestartGame ()
	{
		audioPlayer.button_click_ok.play ();
		if (Time.timeScale == 0.0f) {
			Commondata.pause = false;
			Time.timeScale = 1.0f;
		}
		DestroyAdsView ();
		makeAinmationIdle ();
		Commondata.isGotoPlayPanel = true;
		Application.LoadLevel ("map");
	}
	/// <summary>
	/// 音乐音效按钮
	/// </summary>
	public void initSoundAndMusicButton ()
	{
		// In both pairs element 0 is the on-state button and element 1 the off-state button.
		if (data.isMusicOn) {
			BGMButtons [0].SetActive (true);
			BGMButtons [1].SetActive (false);
		} else {
			BGMButtons [0].SetActive (false);
			BGMButtons [1].SetActive (true);
		}
		if (data.isSoundOn) {
			SoundButtons [0].SetActive (true);
			SoundButtons [1].SetActive (false);
		} else {
			SoundButtons [0].SetActive (false);
			SoundButtons [1].SetActive (true);
		}
	}

	public void ToggleBGMOnClick ()
	{

		// The buttons are swapped from the old value before it is flipped, so they end up showing
		// the new state.
		if (data.isMusicOn) {
			BGMButtons [0].SetActive (false);
			BGMButtons [1].SetActive (true);
			audioPlayer.toggleBGM ();
		} else {
			BGMButtons [0].SetActive (true);
			BGMButtons [1].SetActive (false);
			audioPlayer.toggleBGM ();
		}
		data.isMusicOn = !data.isMusicOn;
		//设置声音被按下
		audioPlayer.button_click_select.play ();
		audioPlayer.button_click_select.canPlay = true;
		audioPlayer.bgmPlayer.Pause ();
		audioPlayer.enableMusic = false;

	}

	public void ToggleSoundOnClick ()
	{
		//设置声音被按下
		audioPlayer.button_click_select.play ();
		audioPlayer.button_click_select.canPlay = true;
		// As with music, the buttons and sound flag follow the old value, which is then flipped.
		if (data.isSoundOn) {
			SoundButtons [0].SetActive (false);
			SoundButtons [1].SetActive (true);
			audioPlayer.enableSoundFX = false;
		} else {
			SoundButtons [0].SetActive (true);
			SoundButtons [1].SetActive (false);
			audioPlayer.enableSoundFX = true;
		}
		data.isSoundOn = !data.isSoundOn;
	}
	private	long GetTimeStamp ()
	{
		// Seconds since the Unix epoch in UTC, rounded to a whole number; subtractHeart uses it as
		// the heart timer.
		TimeSpan ts = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0,
						0, 0);
		return Convert.ToInt64 (ts.TotalSeconds);
	}
	void subtractHeart ()
	{
		Singleton<GameDataManager>.Instance.decrHeartNum ();
		long currentTime = GetTimeStamp ();
		int notification;
		// The id of the last scheduled refill reminder is kept in PlayerPrefs, with 0 meaning
		// none, so it can be cancelled and replaced.
		int oldId = PlayerPrefs.GetInt ("HeartNotisId", 0);

		Debug.Log ("id : " + oldId);
		
		// A stored heart time of "0" means no refill timer is running, so the first lost heart
		// starts it now.
		if (Singleton<GameDataManager>.Instance.getHeartTime ().Equals ("0")) {
			Singleton<GameDataManager>.Instance.setHeartTime (currentTime.ToString ());
		}
		if (oldId != 0) {
			AndroidNotificationManager.instance.CancelLocalNotification (oldId, true);
		}
		// At full life no reminder is scheduled and 0 is stored.
		if (Singleton<GameDataManager>.Instance.getHeartNum () < ConfigData.maxLife) {
			// fivetime is the seconds needed to refill every missing heart and delatime the
			// seconds already passed since the timer began. Example: 2 missing hearts at 1800 s
			// each with 600 s elapsed give a wait of 3600 - 600 = 3000 s.
			int fivetime = ConfigData.every_heart_need_time * (ConfigData.maxLife - Singleton<GameDataManager>.Instance.getHeartNum ());
			int delatime = Convert.ToInt32 (currentTime - long.Parse (Singleton<GameDataManager>.Instance.getHeartTime ())); 			//走过的时间
			DateTime dt = DateTime.Now.AddSeconds (fivetime - delatime);
			int noticeDelay;
			// A refill landing at or after 20:00 is moved to 08:00 the next day. Example: at 20:10
			// with a 3000 s wait the target is 21:00:00, giving 86400 - 75600 + 28800 + 3000 =
			// 42600 s, which from 20:10 reaches 08:00.
			if(dt.Hour>=20){
				noticeDelay = 86400-dt.Hour*60*60-dt.Minute*60-dt.Second+28800+(fivetime-delatime);  //用于设置第二天上午8点以后推送的消息
			}
			else if(dt.Hour<8){
				// Pushes a reminder that would fire before 08:00 to 08:00 instead. Example:
				// target 07:30:00 with a 600 s wait gives 28800 - 27000 + 600 = 2400 seconds.
				noticeDelay = 28800-dt.Hour*60*60-dt.Minute*60-dt.Second+(fivetime-delatime);
			}
			else{
				noticeDelay = fivetime - delatime;
			}
			notification = AndroidNotificationManager.instance.ScheduleLocalNotification ("Heart", "Your life is full, play game now!", noticeDelay);
		} else {
			notification = 0;
		}
		PlayerPrefs.SetInt ("HeartNotisId", notification);
	}

	public void showWinOrLose (bool playwon, long score)
	{
		// Nothing happens unless both result panels are assigned.
		if (GameWinPanel != null && GameLosePanel != null) {
			if (playwon) {
				// Levels 5, 12, 18 and 25 can show an item reward and levels 10 and 50 a pet
				// reward, each only while its PlayerPrefs flag is 0; when a reward shows, the win
				// panel waits 2 s, otherwise it opens at once.
				switch (int.Parse (Application.loadedLevelName)) {
				case 5:
					if (PlayerPrefs.GetInt ("pro_one", 0) == 0) {
						RewardProperty reward_pro = Panelrew.GetComponent<RewardProperty> ();
						reward_pro.showRewardPanel (int.Parse (Application.loadedLevelName));
						audioPlayer.game_reward.play_withoutGM (audioPlayer);
						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				case 10:
					// The flag is set right away, so the pet reward is given only once; an owned
					// pet is levelled up instead of bought, and a bought pet becomes current only
					// when none is selected.
					if (PlayerPrefs.GetInt ("RewardPet_Lv10", 0) == 0) {
						RewardPetPanel.SetActive (true);
						PlayerPrefs.SetInt ("RewardPet_Lv10", 1);
						if (PetGameData.PetUnlockOrNot [0] == 0) {
							Singleton<GameDataManager>.Instance.BuyPets (0);
							if (PetGameData.current_click_pet_ID == -1) {
								Singleton<GameDataManager>.Instance.SetCurrentPetId (0);
							}
						} else {
							Singleton<GameDataManager>.Instance.ChangePetLevel (0);
						}

						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				case 12:
					if (PlayerPrefs.GetInt ("pro_nine", 0) == 0) {
						RewardProperty reward_pro = Panelrew.GetComponent<RewardProperty> ();
						reward_pro.showRewardPanel (int.Parse (Application.loadedLevelName));
						audioPlayer.game_reward.play_withoutGM (audioPlayer);
						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				case 18:
					if (PlayerPrefs.GetInt ("pro_h", 0) == 0) {
						RewardProperty reward_pro = Panelrew.GetComponent<RewardProperty> ();
						reward_pro.showRewardPanel (int.Parse (Application.loadedLevelName));
						audioPlayer.game_reward.play_withoutGM (audioPlayer);
						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				case 25:
					if (PlayerPrefs.GetInt ("pro_v", 0) == 0) {
						RewardProperty reward_pro = Panelrew.GetComponent<RewardProperty> ();
						reward_pro.showRewardPanel (int.Parse (Application.loadedLevelName));
						audioPlayer.game_reward.play_withoutGM (audioPlayer);
						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				case 50:
					if (PlayerPrefs.GetInt ("RewardPet_Lv50", 0) == 0) {
						RewardPetPanel.SetActive (true);
						PlayerPrefs.SetInt ("RewardPet_Lv50", 1);
						if (PetGameData.PetUnlockOrNot [3] == 0) {
							Singleton<GameDataManager>.Instance.BuyPets (3);
							if (PetGameData.current_click_pet_ID == -1) {
								Singleton<GameDataManager>.Instance.SetCurrentPetId (3);
							}
						} else {
							Singleton<GameDataManager>.Instance.ChangePetLevel (3);
						}

						StartCoroutine (WInWaitTime (2f, starStatus, score));
					} else {
						StartCoroutine (WInWaitTime (0f, starStatus, score));
					}
					break;
				default:
					StartCoroutine (WInWaitTime (0f, starStatus, score));
					break;
				}
			} else {
				// On a loss the music stops, the lose sound plays only if music is on, and the
				// lost level costs a heart.
				audioPlayer.bgmPlayer.Pause ();
				if (data.isMusicOn) {
					audioPlayer.level_lose.play ();
				}
				audioPlayer.enableMusic = false;
				GameLosePanel.SetActive (true);
				LosePanel_LevelNum.text = Application.loadedLevelName;
				GEAcontrolr.showLoseDialog ();
				subtractHeart ();

			}
		}
	}

	IEnumerator WInWaitTime (float dt, int starStatus, long score)
	{
		// The bear-win counter is raised before the wait, so it is counted even if the level is
		// left during the delay.
		if (wc.isAttackBearGame) {
			int beatDragonTimes = PlayerPrefs.GetInt ("BeatDragonTimes", 0);
			beatDragonTimes++;
			PlayerPrefs.SetInt ("BeatDragonTimes", beatDragonTimes);
			SubmitAchievement.Instance.submitBeatDragonTimes ();
		}
		yield return new WaitForSeconds (dt);
		// Hides any reward panel that showWinOrLose opened before the win panel appears.
		RewardProperty rew_pro = Panelrew.GetComponent<RewardProperty> ();
		rew_pro.hideRewardPanel ();
		audioPlayer.level_win.play ();
		if (RewardPetPanel != null) {
			RewardPetPanel.SetActive (false);
		}
		GameWinPanel.SetActive (true);     //结束游戏面板显示
		currentScore.text = score.ToString ();
		WinPanel_LevelNum.text = Application.loadedLevelName;
		GEAcontrolr.showWinDialog (starStatus);

		// Records are saved and missions unlocked before the win ad, which uses the same
		// even-level rule as Awake.
		windata (starStatus, score);
		MissionUpdata (Application.loadedLevelName);
		if (int.Parse (Application.loadedLevelName) >= 4 && int.Parse (Application.loadedLevelName) % 2 == 0) {
			showWinAds ();
		}
	}

	public void MissionUpdata (string LvNum)
	{
		// Each listed level unlocks one mission: 10 gives 0, 20 gives 1, 30 gives 2, 39 gives 3,
		// 49 gives 4, 54 gives 5 and 57 gives 6; any other level unlocks nothing.
		int LV = int.Parse (LvNum);
		if (LV == 10) {
			Singleton<GameDataManager>.Instance.UnlockMission (0, 1);
		} else if (LV == 20) {
			Singleton<GameDataManager>.Instance.UnlockMission (1, 1);
		} else if (LV == 30) {
			Singleton<GameDataManager>.Instance.UnlockMission (2, 1);
		} else if (LV == 39) {
			Singleton<GameDataManager>.Instance.UnlockMission (3, 1);
		} else if (LV == 49) {
			Singleton<GameDataManager>.Instance.UnlockMission (4, 1);
		} else if (LV == 54) {
			Singleton<GameDataManager>.Instance.UnlockMission (5, 1);
		} else if (LV == 57) {
			Singleton<GameDataManager>.Instance.UnlockMission (6, 1);
		}
	}

	public void showBuyMorePanel (int noMoreType)
	{
		audioPlayer.noMoveOrNoTime.play_withoutGM (audioPlayer);
		audioPlayer.panel_up.play_withoutGM (audioPlayer);
		// Types 0 and 1 share the buy panel, while 2 and 3 each have their own; buyMoreCanel
		// closes the one matching wc.noMoreType.
		if (noMoreType == 0 || noMoreType == 1) {
			buyMorePanel.SetActive (true);
		} else if (noMoreType == 2) {
			monsterwon.SetActive (true);
		} else if (noMoreType == 3) {
			timeboontrigger.SetActive (true);
		}
	}

	public void buyMoreCanel ()
	{
		audioPlayer.button_click_canel.play ();
		if (wc.noMoreType == 0 || wc.noMoreType == 1) {
			buyMorePanel.SetActive (false);
		} else if (wc.noMoreType == 2) {
			monsterwon.SetActive (false);
		} else if (wc.noMoreType == 3) {
			timeboontrigger.SetActive (false);
		}
		// Declining goes through showLoseAds, which also ends the level.
		showLoseAds ();
	}

	public void buyMoreConfirm ()
	{
		audioPlayer.button_click_ok.play ();
		// Without enough coins only the no-coin notice opens and nothing is bought.
		if (Commondata.coin_count < Constants.buy_movetime_need_coin) {
			NoMoreCoin.SetActive (true);
		} else {
			audioPlayer.coin_use.play ();
			buyMorePanel.SetActive (false);
			monsterwon.SetActive (false);
			timeboontrigger.SetActive (false);
			// Paying buys 5 more moves for type 0 or 10 seconds for type 1, and for types 2 and 3
			// turns the loss cause back to type 0.
			if (wc.noMoreType == 0) {
				wc.allowedMoves += 5;
				updateMovedLable (wc.allowedMoves - gm.moves);
			} else if (wc.noMoreType == 1) {
				wc.TimeGiven += 10;
			} else if (wc.noMoreType == 3 || wc.noMoreType == 2) {
				wc.noMoreType = 0;
			}
			// The price is deducted and the coin label redrawn, then play resumes with the same
			// sequence VistVideioAddMoves uses.
			Singleton<GameDataManager>.Instance.addConin_Count (-Constants.buy_movetime_need_coin);
			changeCoinNumLabel ();
			wc.isBuy = 1;
			gm.canMove = true;
			gm.gameState = GameState.GameActive;
			wc.setIsGameOver (false);
			wc.startThisGame ();
			wc.StartCoroutine ("routineCheck");
			makeAinmationIdle ();
		}
	}

	//记录游戏数据
	public void windata (int starStatus, long score)
	{
		// Each level's record is [stars, top score, times played], kept at index level - 1 in both
		// GameData.level_infos and data.level_infos, which are updated in step.
		int level = int.Parse (Application.loadedLevelName);
		// The consecutive-level streak is updated before any record changes.
		setThroughFiveConsecutiveNumber (level);
		int SnowLastNum = 0;
		int Level_Top_Score = 0;
		int Level_Hasplayedtime = 1;
		int Snow_Total_Num = PlayerPrefs.GetInt ("SnowTotalNumber", 0);
		// An existing record supplies the old stars and top score and adds one play; a first clear
		// appends a fresh [0, 0, 1] record, which lands at index level - 1 only when every earlier
		// level already has one.
		if (data.level_infos.Count > level - 1) {
			List<int> old_level_data = data.level_infos [level - 1];
			SnowLastNum = old_level_data [0];
			Level_Top_Score = old_level_data [1];
			Level_Hasplayedtime = old_level_data [2] + 1;
		} else {
			List<int> current_level_data = new List<int> ();
			current_level_data.Add (SnowLastNum);
			current_level_data.Add (Level_Top_Score);
			current_level_data.Add (Level_Hasplayedtime);
			GameData.level_infos.Add (current_level_data);
			data.level_infos.Add (current_level_data);
			TitlePath.isMoved = true;

			if (FB.IsLoggedIn) {
				// When logged in, a first clear submits the level digits followed by the star
				// digit, so level 12 with 3 stars gives "123".
				string leadbr = level.ToString () + starStatus.ToString ();
				FacebookMainWrapper.instance.submitScore (leadbr);
			}
		}
		GameData.LevelPlayTime = Level_Hasplayedtime;
		GameData.level_infos [level - 1] [2] = Level_Hasplayedtime;
		data.level_infos [level - 1] [2] = Level_Hasplayedtime;

		// Stars only go up, and SnowTotalNumber grows by the gain. Example: a level held at 1 star
		// and cleared with 3 adds 2.
		if (starStatus > SnowLastNum && starStatus <= 3) {
			GameData.level_infos [level - 1] [0] = starStatus;
			data.level_infos [level - 1] [0] = starStatus;

			if (starStatus == 1) {
				Singleton<GameDataManager> .Instance.addConin_Count (0);
			} else if (starStatus == 2) {
				if (SnowLastNum == 0) {
					Singleton<GameDataManager> .Instance.addConin_Count (0);
				} else if (SnowLastNum == 1) {
					Singleton<GameDataManager>.Instance.addConin_Count (0);
				}
			} else if (starStatus == 3) {
				if (SnowLastNum == 0) {
					Singleton<GameDataManager>.Instance.addConin_Count (0);
				} else if (SnowLastNum == 1) {
					Singleton<GameDataManager>.Instance.addConin_Count (0);
				} else if (SnowLastNum == 2) {
					Singleton<GameDataManager> .Instance.addConin_Count (0);
				}
			}
			PlayerPrefs.SetInt ("SnowTotalNumber", Snow_Total_Num + starStatus - SnowLastNum);
		}

		// Convert.ToInt32 throws OverflowException for a score above int.MaxValue.
		current_lv_score = Convert.ToInt32 (score);
		if (score > Level_Top_Score) {
			GameData.level_infos [level - 1] [1] = Convert.ToInt32 (score);
			data.level_infos [level - 1] [1] = Convert.ToInt32 (score);
			Level_Top_Score = Convert.ToInt32 (score);
		} else {
			
		}
		// Saves the updated records, then raises the highest cleared level when this level is
		// beyond it.
		data.Set_level_infos ();
		if (data.level_num + 1 <= level) {
			Singleton<GameDataManager>.Instance.setLevelNum (level);
		}
		if (starStatus == 3) {
			SubmitAchievement.Instance.submitLevelStar ();
		}
		SubmitAchievement.Instance.submitLevelNumber ();
		SubmitAchievement.Instance.submitStarsNumber ();
		//提交数据至Leaderboards
		SubmitAchievement.Instance.Leaderboards ();
	}

	public void startGame ()
	{
		wc.startThisGame ();
	}

	public void makeAinmationIdle ()
	{
		// ac is chosen in Start, so these girl animation calls need Start to have completed; the
		// bear calls below rely on bac the same way.
		ac.AnimationStateMachine (GirlAnimaitonState.Idle);
	}

	public void makeAinmationWin ()
	{
		ac.AnimationStateMachine (GirlAnimaitonState.Win);
	}
	public void makeAinmationWinOnce ()
	{
		ac.AnimationStateMachine (GirlAnimaitonState.WinOnec);
	}
	public GameObject CreateSuggest ()
	{
		return Instantiate (suggest_panel) as GameObject;
	}

	public void makeBearAnimationIdle ()
	{
		bac.AnimationStateMachine (BearAnimationState.Idle);
	}

	public void makeBearAnimationHit ()
	{
		bac.AnimationStateMachine (BearAnimationState.HIT);
	}

	public void makeBearAnimationAttack ()
	{
		bac.AnimationStateMachine (BearAnimationState.ATTACK);
	}

	public void hideBearAndUI ()
	{
		bac.gameObject.SetActive (false);
	}

	public GameObject getSlotUIPostion (string spriteName)
	{
		// Returns the first goal slot whose icon matches the sprite name and plays the one-shot
		// win animation; with no match it returns null without animating.
		foreach (GameObject item in grouplist) {
			UISprite itemico = item.GetComponent<UISprite> ();
			if (itemico.spriteName == spriteName) {
				makeAinmationWinOnce ();
				return item;
			}
		}
		return null;
	}

	public void showWhiteBG (int index)
	{
		whiteBG [index].SetActive (true);
	}

	public void hideWhiteBG (GameObject go)
	{
		go.SetActive (false);
	}

	public void showTargetComplete ()
	{
		// A non-zero moves label means moves remain: the remaining-moves marker is shown and, when
		// 10 or fewer moves were used, an achievement is sent; finishing on the last move sends a
		// different one.
		if (int.Parse (moveleftLable.text) != 0) {
			moveleftLable.transform.localScale = new Vector3 (1, 1, 1);
			moveleftLable.transform.Find ("bushu").gameObject.SetActive (true);
			if (gm.moves <= 10) {
				SubmitAchievement.Instance.submitPassLevelUseTenStep ();
			}
		} else {
			SubmitAchievement.Instance.submitLastStepCompleteLevel ();
		}

		targetCompleted.SetActive (true);
	}

	public void targetmoveout ()
	{
	}

	public void updateBearLife (float totalLife, float currentLife)
	{
		// Null until Start picks a bar; the fill is the fraction of life left, so 30 of 120 gives
		// 0.25.
		if (bearlife == null) {
			return;
		}
		bearlife.fillAmount = currentLife / totalLife;
	}

	public void countdonwAttack ()
	{	
		// The label itself holds the countdown. Example: with AttackCount 3 it shows 2, then 1,
		// then on reaching 0 the bear attacks and it shows 3 again. It needs attack_left_Label,
		// which Start sets only when wc.isHaveAttackCount.
		int attack_count = int.Parse (attack_left_Label.text);
		attack_count--;
		if (attack_count == 0) {
			makeBearAnimationAttack ();
			Bear_Attack ();
			attack_count = wc.AttackCount;
		}

		attack_left_Label.text = attack_count.ToString ();
	}

	public void Bear_Attack ()
	{
		int attackX;
		int attackY;
		bool isAttack = false;
		while (!isAttack) {
			// Range with int bounds excludes the upper bound, so x runs from 1 to width - 2 and y
			// from 1 to height - 2, skipping the border; cells are drawn again until one holds a
			// BasicPanel.
			attackX = UnityEngine.Random.Range (1, gm.boardWidth - 1);
			attackY = UnityEngine.Random.Range (1, gm.boardHeight - 1);
			if (gm.board [attackX, attackY].panel.pnd is BasicPanel) {
				isAttack =	true;
				// The cell's world point goes to screen space through the main camera, then back
				// to world space through the UI camera, so the effect flies in the UI's space.
				Vector3 cellScreenPoint = Camera.main.WorldToScreenPoint (gm.board [attackX, attackY].position);
				cellScreenPoint.z = 0;
				Vector3 targetPos = UICamera.currentCamera.ScreenToWorldPoint (cellScreenPoint);

				//产生ineffect
				GameObject ineff;
				// Effects come from the Particles pool when pooling is on and are instantiated
				// otherwise; destroyAttackEnd releases them the same way.
				if (gm.usingPoolManager) {
					ineff = PoolManager.Pools ["Particles"].Spawn (BearAttackEffect.transform).gameObject;
				} else {
					ineff = Instantiate (BearAttackEffect).gameObject;
				}
					
				Hashtable final = new Hashtable ();
				final.Add ("go", ineff);
				final.Add ("x", attackX);
				final.Add ("y", attackY);
				ineff.transform.position = BearPos.transform.position;
				// On arrival iTween calls attackend on this object, passing the effect and the
				// cell coordinates packed in the hashtable.
				iTween.MoveTo (ineff, iTween.Hash ("position", targetPos, "speed", 1.5f, "easetype", iTween.EaseType.easeOutCubic
					, "oncomplete", "attackend", "oncompletetarget", this.gameObject
					, "oncompleteparams", final
				)); 
			}
		} 
	}

	private void attackend (Hashtable hs)
	{
		GameObject ineff = (GameObject)hs ["go"];
		int attackX = (int)hs ["x"];
		int attackY = (int)hs ["y"];
		StartCoroutine (destroyAttackEnd (ineff));
		// Changes the hit cell's panel to panelTypes[4] after starting the effect's delayed
		// removal.
		gm.board [attackX, attackY].panel.setType (gm.panelTypes [4], 3);
	}

	private IEnumerator destroyAttackEnd (GameObject go)
	{
		yield return new WaitForSeconds (0.5f);
		if (gm.usingPoolManager) {
			PoolManager.Pools ["Particles"].Despawn (go.transform);
		} else {
			Destroy (go);
		}

	}
   
	public void changePropertystatus (int propertyTag)
	{
		// Tags 1 to 5 select both the stored count and the array slot tag - 1; any other tag
		// leaves the count at 0.
		GameObject text = PropertyText_num [propertyTag - 1].transform.Find ("Text").gameObject;
		TextMesh text_num = text.GetComponent<TextMesh> ();
		int property_Num = 0;
		switch (propertyTag) {
		case 1:
			property_Num = PropertyData.property_num_ref;
			break;
		case 2:
			property_Num = PropertyData.property_num_one;
			break;
		case 3:
			property_Num = PropertyData.property_num_nine;
			break;
		case 4:
			property_Num = PropertyData.property_num_h;
			break;
		case 5:
			property_Num = PropertyData.property_num_v;
			break;
		default:
			break;
		}
		// The TextMesh must hold an integer, and it is rewritten only when the count has changed.
		if (int.Parse (text_num.text) != property_Num) {
			text_num.text = string.Empty + property_Num;
		}
		// A positive count shows the number; zero shows the coin icon in its place.
		if (property_Num > 0) {
			PropertyCoin [propertyTag - 1].SetActive (false);
			PropertyText_num [propertyTag - 1].SetActive (true);
		} else {
			PropertyCoin [propertyTag - 1].SetActive (true);
			PropertyText_num [propertyTag - 1].SetActive (false);
		}
	}

	public void changeCoinNumLabel ()
	{
		CoinNumLabel.text = getCoinNumberFont ();
	}

	public string getCoinNumberFont ()
	{
		int coinnum = Commondata.coin_count;
		// Groups the digits in threes with commas and pads inner groups to three digits. Example:
		// 999 stays "999", 1005 gives "1,005", 1234567 gives "1,234,567" and 2000050 gives
		// "2,000,050".
		if (coinnum / 1000 == 0) {
			return coinnum.ToString ();
		} else {
			if (coinnum / 1000000 == 0) {
				int unitsGroup = (coinnum % 1000);
				string unitsGroupStr;
				if (unitsGroup < 10) {
					unitsGroupStr = "00" + unitsGroup;
				} else if (unitsGroup < 100) {
					unitsGroupStr = "0" + unitsGroup;
				} else {
					unitsGroupStr = unitsGroup.ToString ();
				}

				return coinnum / 1000 + "," + unitsGroupStr;
			} else {
				int thousandsGroup = (coinnum % 1000000) / 1000;
				string thousandsGroupStr;
				if (thousandsGroup < 10) {
					thousandsGroupStr = "00" + thousandsGroup;
				} else if (thousandsGroup < 100) {
					thousandsGroupStr = "0" + thousandsGroup;
				} else {
					thousandsGroupStr = thousandsGroup.ToString ();
				}

				int unitsGroup = (coinnum % 1000000) % 1000;
				string unitsGroupStr;
				if (unitsGroup < 10) {
					unitsGroupStr = "00" + unitsGroup;
				} else if (unitsGroup < 100) {
					unitsGroupStr = "0" + unitsGroup;
				} else {
					unitsGroupStr = unitsGroup.ToString ();
				}

				return coinnum / 1000000 + "," + thousandsGroupStr + "," + unitsGroupStr;
			}
		}
	}

	public void setThroughFiveConsecutiveNumber (int level)
	{
		
		// PlayerPrefs keeps the current run of consecutively cleared levels as a comma-separated
		// list.
		string passedLevels = PlayerPrefs.GetString ("PassFiveLevel", string.Empty);
		int streakLength = 0;
		if (passedLevels != string.Empty) {
			string[] passedLevelList = passedLevels.Split (new Char[]{ ',' });
			
			int passedCount = passedLevelList.Length;
			// The run grows only when this level is exactly one past its last entry. Example:
			// "3,4" with level 5 becomes "3,4,5" for a streak of 3; level 7 restarts it as "7", a
			// streak of 1, and replaying level 4 also restarts it.
			if (level - int.Parse (passedLevelList [passedCount - 1]) == 1) {
				passedLevels = passedLevels + ",";
				passedLevels = passedLevels + level;
				streakLength = passedCount + 1;
			} else {
				passedLevels = level.ToString ();
				streakLength = 1;
			}
			
		} else {
			passedLevels = level.ToString ();
			streakLength = 1;
		}
		PlayerPrefs.SetString ("PassFiveLevel", passedLevels);
		// The streak length is submitted on every win, including after a reset.
		SubmitAchievement.Instance.submitPassFiveLevel (streakLength);
	}
}
