/*
 * Decides when a level ends and whether the player won, for several goal kinds that the inspector
 * can switch on together: time, moves, score, shaded panels, piece types, treasures, trees, rising
 * monsters, a boss, jellies, special pieces, random monsters and lollipops. Start fetches
 * GameManager and GameUIManager from the same object and launches two polling coroutines.
 * updateStatus turns board and counter state into per-goal done flags, and routineCheck reads
 * those flags and starts gameOver when an ending goal is met. gameOver locks input, can turn
 * leftover time or moves into special pieces and pop specials, then either shows the buy-more
 * panel or calls noBuyMoves, which sets GameOver and shows the result from isPlayerWon. The other
 * public members are hooks for play: spawn odds, chocolate and flower growth, monster movement,
 * boss setup and pop-piece toggling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WinningConditions : MonoBehaviour {
    /// <summary>
    /// Piece picked by popASpecialPiece; gameOver polls it until its pd becomes null, meaning the
    /// forced destroy has finished, before it pops the next special.
    /// </summary>
    GamePiece popPiece;

    /// <summary>
    /// Ends the game through checkMultiCollectGame as soon as every enabled goal is met, whatever
    /// each goal's own ending switch says.
    /// </summary>
    [Space(10)]
    public bool isMultiCollectGame;
	/*
	 * Timer related variables
	 */
	[Space(10)]
	public bool isTimerGame;
	[Tooltip("Starts the game running when scene loads.\ncall 'startThisGame()' function yourself if you have other plans.")]
	public bool startGameImmediately = true;
	/// <summary>
	/// Seconds between passes of both updateStatus and routineCheck, so a goal met mid-interval is
	/// noticed up to this long later.
	/// </summary>
	public float checkSpeed = 1f;
	
	public TextMesh timeLabel;
	public TextMesh timeText;
	/// <summary>
	/// Length of a timer level in seconds, compared against timeKeeper, which the timer coroutine
	/// raises by one each second.
	/// </summary>
	public float TimeGiven = 120f;
	
	/// <summary>
	/// Turns on the win-time conversion of leftover time or moves into specials in gameOver; the
	/// later pop pass under popSpecialsBeforeEnd still runs when this is off.
	/// </summary>
	public bool specialTheLeftovers = true;
	/// <summary>
	/// Seconds of leftover time spent per converted piece in convertTime: with 12 seconds left and
	/// 5 per special, three pieces are converted (12, 7 and 2 remaining before each) and the
	/// remainder ends at -3.
	/// </summary>
	public float secondsPerSpecial = 5;

    /*
	 * Move based variables
	 */
	[Space(10)]
	public bool isMaxMovesGame;
	public TextMesh movesLabel;
	public TextMesh movesText;	
	public int allowedMoves = 40;
	/// <summary>
	/// Moves removed from allowedMoves per converted piece in convertMoves: with 40 allowed, 28
	/// used and 5 per special, three pieces are converted and allowedMoves ends at 25.
	/// </summary>
	public int movesPerSpecial = 5;
	
	/// <summary>
	/// Lets gameOver pop every remaining destructible special after a win, unless
	/// GameOverWithOutSpecial was set by a score or move ending.
	/// </summary>
	public bool popSpecialsBeforeEnd = true;
    [Tooltip("If enabled, obtaining the minimum score will trigger end-game.")]
    public bool scoreEndsGame;
	[Space(10)]
	// Score based variables
	public bool isScoreGame = true;
	[Tooltip("If enabled, player must obtain a minimum score of 'scoreToReach'")]
	public bool scoreRequiredWin = true;
	public int scoreToReach = 10000;
    /// <summary>
    /// Score thresholds above scoreToReach; isPlayerWon ranks a score into levels 1 to 3 with
    /// strict greater-than tests, though only level 0 fails a score goal.
    /// </summary>
    public int scoreMilestone2 = 20000;
    public int scoreMilestone3 = 30000;
	/*
	 * Shaded Spot Clearing variables
	 */
	[Space(10)]
	public bool isClearShadedGame;
[Tooltip("If enabled, clearing all the shaded panels will trigger end-game.")]
public bool shadesEndsGame;
[Tooltip("If enabled, player must clear all the shaded panels to win.")]
public bool shadesRequiredWin = true;
	/// <summary>
	/// Counter shown for the shaded goal and the only value that decides shadesCollect and
	/// checkShaded; the goal counts as cleared once it is zero or below, while checkShaded ends the
	/// game only at exactly 0.
	/// </summary>
	public int shadesRequiredNeed = 4;
	int shadesLeft = 1;
	bool shadesCollect = false;
	[HideInInspector]
	public List<BoardPanel> shadeList = new List<BoardPanel>();
	
	
	/*
	 * Collecting specified types variables
	 */
	[Space(10)]
	public bool isGetTypesGame;
[Tooltip("If enabled, getting all the specified types will trigger end-game.")]
public bool typeEndsGame;
[Tooltip("If enabled, player must get all the specified types to win.")]
public bool typesRequiredWin = true;
	/*
	 * Types needed specified in index order
	 * 
	 * if the elements displayed in the Preset is 4,
	 * then the size here should also be 4.
	 */
	public int[] numToGet = new int[9];
	/// <summary>
	/// Text meshes made by setUpTypes, indexed by piece type rather than by display row, so entries
	/// for unwanted types stay null.
	/// </summary>
	TextMesh[] desc = new TextMesh[9];
	public GameObject placeholderPanel;
	public GameObject textHolder;
	bool collectedAll = false;
	/// <summary>
	/// True until the first updateStatus pass of a bear game, which stores that pass's remaining
	/// life in totalbearlife; the UI then shows current life against that starting total.
	/// </summary>
	bool initBearlife = true;

    public bool isAttackBearGame;
    [HideInInspector]
    public float totalbearlife;
    public int AttackCount = 4;
    public bool isHaveAttackCount;

    [Space(10)]
	/*
	 * Collecting specific boards variables
	 */
	public bool isTreasureGame;
[Tooltip("If enabled, getting all the treasures will trigger end-game.")]
public bool treasureEndsGame;
[Tooltip("If enabled, player must all the treasures to win.")]
public bool treasureRequiredWin = true;
	public int numOfTreasures = 3;

    /// <summary>
    /// Remaining treasures per treasure type; any positive entry keeps treasureCollect false and
    /// stops checkTreasures from ending, and TreasureTypeSpawn only hands out types whose entry is
    /// positive.
    /// </summary>
    public int[] spawnTreasuerType;
    public TextMesh treasureLabel;
	public TextMesh treasureText;
	public int maxOnScreen = 2;
	[Range(0,30)]
	public int chanceToSpawn = 10;
	/// <summary>
	/// Board cells, as arrayRef x and y, where a treasure from treasureList is destroyed by
	/// updateStatus once it has stopped falling there.
	/// </summary>
	public List<Vector2> treasureGoal = new List<Vector2>();

    public List<GamePiece> treasureList = new List<GamePiece>();

    /// <summary>
    /// Spawn counter that TreasureTypeSpawn uses to rotate through the types still needed.
    /// </summary>
    private int treasureSpawned=0;

    [HideInInspector]
    public bool treasureCollect;


    [Space(10)]
    public bool isChristmasTreeGame;
    public bool christmasTreeEndsGame;
    public bool christmasTreeRequiredWin = true;
    /// <summary>
    /// Remaining tree count shown in the UI; the tree goal counts as met at zero or below, but
    /// checkChristmasTree ends the game only at exactly 0.
    /// </summary>
    public int christmasTreeRequiredNeed = 3;
    int christmastreeLeft = 1;
    bool isChristmastreeCollect = false;

    
    [Space(10)]
    /*
	 * Collecting specific boards variables
	 */
    public bool isUpMonsterGame;
    [Tooltip("If enabled, getting all the treasures will trigger end-game.")]
    public bool upMonsterEndsGame;
    [Tooltip("If enabled, player must all the treasures to win.")]
    public bool upMonsterRequiredWin = true;
    public bool[] numOfupMonster;
    /// <summary>
    /// Remaining count per rising-monster type; upMonsterCollectAll stays false while any entry is
    /// above zero, and UI kind 6 reads it by index.
    /// </summary>
    public int[] upMonsterCollected;
    public int upMonsterMaxOnScreen = 2;
    [Range(0, 30)]
    public int upMonsterChanceToSpawn = 10;
    /// <summary>
    /// Cells a rising monster must not reach: one standing there while not falling is removed and
    /// sends the game into its loss path with noMoreType 2.
    /// </summary>
    public List<Vector2> upMonsterGoal = new List<Vector2>();
    public List<GamePiece> upMonsterList = new List<GamePiece>();
    [HideInInspector]
    public bool upMonsterCollectAll = false;

    [Space(10)]
    /*
	 * Count Down Boom
	 */
    public bool isHaveCountDownBoom;
    [Range(0, 30)]
    public int countDownBoomSpawn = 10;
    public int BoomMoves = 10;
    /// <summary>
    /// When set, later SpawChocolate calls grow no chocolate.
    /// </summary>
    [HideInInspector]
    public bool isDestroyChoc = false;
    
    [HideInInspector]
    public List<BoardPanel> chocolatePanelList = new List<BoardPanel>();
    [HideInInspector]
    public List<BoardPanel> flowerpotList = new List<BoardPanel>();
    [HideInInspector]
    public List<BoardPanel> flowerList = new List<BoardPanel>();
    /// <summary>
    /// Records of destroyed flowers; FlowerGroupUp consumes one per pot column to skip that
    /// column's growth for one call.
    /// </summary>
    [HideInInspector]
    public List<BoardPanel> destroyFlower = new List<BoardPanel>();
    [HideInInspector]
    public List<BoardPanel> bossPanelList = new List<BoardPanel>();
    [HideInInspector]
    public GameObject BossPanelobj = null;
    [HideInInspector]
    public GameObject BloodBarobj = null;
    [HideInInspector]
    public GameObject BossIdleStatus = null;
    [HideInInspector]
    public GameObject BossSwim = null;
    [HideInInspector]
    public GameObject BossDead = null;

    [Space(10)]
    public GameObject GameOverMessage;


    [Space(10)]
    /*
	 * Collecting boss panels
	 */
    public bool isBossGame;
    public bool bossEndGame;
    public bool isBossRequiredWin = true;
    [HideInInspector]
    public bool isBossDead = false;
    public GameObject BossSprite;
    public GameObject bloodbar;
    /// <summary>
    /// Boss health for the blood bar; createBossPanel copies it to the bar's total, its current
    /// value and the slider step count.
    /// </summary>
    public int totalbloodcount;

    [Space(10)]
    /*
   * Collecting ColorJelly Game
   */
    public bool isColorJellyGame;
    public bool isColorJellyEnd;
    /// <summary>
    /// Remaining color jelly count; the goal counts as met at zero or below, and checkColorJelly
    /// ends the game on the same test.
    /// </summary>
    public int needColorJelly = 0;
    public bool isColorJellyRequiredWin = true;
    [HideInInspector]
    public List<BoardPanel> ColorJellyList = new List<BoardPanel>();
    private bool isColorJellyCollect = false;

    [Space(10)]
    /*
   * Collecting Jelly Game
   */
    public bool isJellyGame;
    public bool isJellyEnd;
    public int needJelly = 0;
    public bool isJellyRequiredWin = true;


    [Space(10)]
    public bool isHavePopPiece;

    [Range(0, 30)]
    public int PopPieceSpawn = 10;
    
    

    [Range(0,30)]
    [Space(10)]
    public int CoinSpawn = 10;

    [HideInInspector]
    public List<GamePiece> PopList = new List<GamePiece>();
    
    /*
     * Special Collecting
     */
    [Space(10)]
    public bool isCollectSpecialHV = false;
    public int SpecialHVNeed = 0;
    public bool SpecialHVRequiredWin = true;
    private bool isSpecialHVCollect = false;
    public bool isCollectSpecialBoom = false;
    public int SpecialBoomNeed = 0;
    public bool SpecialBoomRequiredWin = true;
    private bool isSpecialBoomCollect = false;
    public bool isCollectSpecialRainbow = false;
    public int SpecialRainbowNeed = 0;
    public bool SpecialRainbowRequiredWin = true;
    private bool isSpecialRainbowCollect = false;


    [Space(10)]
    /*
   * Collecting Random Monster Game
   */
    public bool isRandomMonsterGame;
    /// <summary>
    /// While positive this also keeps collectedAll false in a types game, so a types ending waits
    /// for the random monsters too.
    /// </summary>
    public int randomMonsterNeed = 0;
    public bool randomMonsterRequiredWin = true;
    private bool randomMonsterCollect = false;
    [HideInInspector]
    public List<BoardPanel> randomMosnsterList = new List<BoardPanel>();
    /// <summary>
    /// Waiting moves for each random monster, which must stay in the same order and length as
    /// randomMosnsterList, since RaomdMonsterMove pairs the two lists by index.
    /// </summary>
    [HideInInspector]
    public List<int> randomMonsterMove = new List<int>();
    [Space(10)]
    /*
   * Collecting LollipopGame
   */
    public bool isLollipopGame;
    public int lollipopNeed = 0;
    public bool LollipopRequiredWin = true;
    private bool isLollipopCollect = false;

    private GameManager gm;
	
	
	int specialCount;
	
	/// <summary>
	/// Seconds elapsed in a timer level; convertTime also raises it in steps of secondsPerSpecial
	/// during the end sequence.
	/// </summary>
	[HideInInspector]
	public float timeKeeper;
	/// <summary>
	/// Set by gameOver; routineCheck and timer stop after their current wait once it is true.
	/// </summary>
	bool isGameOver;
	
	/// <summary>
	/// Rebuilt by hasRemainingSpecials and read by popASpecialPiece, so a pop must follow a true
	/// result from that check.
	/// </summary>
	List<Board> specialLeftOvers = new List<Board>();

    /// <summary>
    /// Set when moves or score end the game; gameOver then skips both passes that pop leftover
    /// specials, though leftover moves are still converted.
    /// </summary>
    [HideInInspector]
    public bool GameOverWithOutSpecial;

    public bool CanDropCoin = false;
    public GameObject popEffect;
    /// <summary>
    /// Board chosen by the latest PetrandomSpecialABoard variant, left here after each call.
    /// </summary>
    [HideInInspector]
    public Board selected_temp;

    GameUIManager gum;
    /*
	 * No type remains, means need buy free moves
	 */
    [HideInInspector]
    public int noMoreType = 0;
    [HideInInspector]
    public int isBuy = 0;
    public bool CanPopLeftSteps = true;

    /// <summary>
    /// Scratch list for TreasureTypeSpawn, cleared on every call.
    /// </summary>
    private List<int> typeActive = new List<int>();

    /// <summary>
    /// gm and gum must be fetched before anything else, because both coroutines and startThisGame
    /// use them. Labels for timer, moves and treasure goals are hidden when those modes are off,
    /// and the boss panel is built after the game has started.
    /// </summary>
    void Start() {
		
		gm = GetComponent<GameManager>();
		gum = GetComponent<GameUIManager>();
		
		if(!isTimerGame) {
			if(timeLabel) timeLabel.gameObject.SetActive(false);
			if(timeText) timeText.gameObject.SetActive(false);
		}
				
		if(!isMaxMovesGame) {
			if(movesLabel != null)
				movesLabel.gameObject.SetActive(false);
			if(movesText != null)
				movesText.gameObject.SetActive(false);
		}
		
		if(!isTreasureGame) {
			if(treasureLabel != null)
				treasureLabel.gameObject.SetActive(false);
			if(treasureText != null)
				treasureText.gameObject.SetActive(false);
		}
		
		
		if(!isGetTypesGame) {}
		else setUpTypes();

        StartCoroutine(updateStatus());
		StartCoroutine(routineCheck());
		
		if(startGameImmediately)
			startThisGame();
		if (isBossGame) {
			createBossPanel();
		}
	}
	
	/// <summary>
	/// Starts the one-second timer, the GameManager round and the goal labels; call it once, as
	/// each call starts another timer coroutine that adds its own second.
	/// </summary>
	public void startThisGame() {
		StartCoroutine(timer());
		gm.StartGame();
		UpdateUICountLabel();
	}
	
	
	/// <summary>
	/// Keeps running until GameManager reaches GameOver, which noBuyMoves sets in this class, so
	/// labels and flags keep updating during the end sequence after routineCheck has stopped.
	/// </summary>
	IEnumerator updateStatus() {
		while(gm.gameState != GameState.GameOver) {
			
			if(isTimerGame && timeText != null) {
				
				// Remaining time is shown clamped at zero: 120 given and 125 counted shows 0
				// rather than -5.
				if(TimeGiven - timeKeeper >= 0) {
					gum.updateTimeLable(TimeGiven - timeKeeper);
					timeText.text = (TimeGiven - timeKeeper).ToString();
				} else {
                    gum.updateTimeLable(0);
                    timeText.text = "0";
				}
			}
			
			if(isMaxMovesGame && movesText != null) {
				if(allowedMoves - gm.moves >= 0) {
					movesText.text = (allowedMoves - gm.moves).ToString();
				} else {
					movesText.text = "0";
				}
			}
			
			// shadesCollect starts true on each pass and is cleared while shadesRequiredNeed is
			// positive, so the board scan below has no effect on it.
			if(isClearShadedGame) {
				shadesLeft = 0;
				shadesCollect = true;

				Board[,] boards = gm.board;
				int boardLength = boards.GetLength(0);
				int boardDepth = boards.GetLength (1);

				for(int i = 0; i < boardLength; i++) {
					for(int j = 0; j < boardDepth; j++) {
						Board b = boards[i, j];
						foreach(PanelInfo pi in b.panel.pi) {
							
							/*
							 * Variables shadesLeft will be
							 * a summation of durabilities of the panels
							 */
							if(pi.pnd is ShadedPanel)
								shadesLeft += pi.durability;
						}
					}
				}

				if(shadesRequiredNeed > 0) shadesCollect = false;
			}
			
			if(isGetTypesGame) {
				collectedAll = true;

				// The outer loop walks every skin index; in a bear game the life sum is recomputed
				// on each of those passes with the same result.
				for(int i = 0; i < gm.pieceTypes[0].skin.Length; i++)
				{
                    if (isAttackBearGame)
                    {
                        // Bear life is scorePerCube times the pieces still needed over wanted
                        // active types: with scorePerCube 10, numToGet {5, 3} and matchCount {2,
                        // 0}, life is 10*3 + 10*3 = 60, and a running total below zero is reset to
                        // 0.
                        float lifecount = 0;
                        for (int j = 0; j < gm.pieceTypes[0].skin.Length; j++)
                        {
                            if (numToGet[j] > 0 && j < gm.NumOfActiveType)
                                lifecount += gm.pieceTypes[0].scorePerCube * (numToGet[j] - gm.matchCount[j]);
                            if (lifecount < 0)
                                lifecount = 0;
                        }
                        if (initBearlife)
                        {
                            totalbearlife = lifecount;
                            initBearlife = false;
                        }
                        gum.updateBearLife(totalbearlife, lifecount);
                    }
                    
					// A type counts only if its index is below NumOfActiveType; any such type
					// still short of numToGet clears collectedAll.
					if(i < gm.NumOfActiveType && gm.matchCount[i] < numToGet[i])
						collectedAll = false;

                    if (isRandomMonsterGame && randomMonsterNeed > 0)
                        collectedAll = false;
				}
			}
			
			if(isTreasureGame)
			{
				// treasureCollect depends only on the spawnTreasuerType counts; the loops below
				// only remove treasures that stand on goal cells.
				treasureCollect = true;
				foreach(Vector2 pos in treasureGoal){
					foreach( GamePiece gp in treasureList){
                        Vector2 piecePos = new Vector2(gp.master.arrayRef[0], gp.master.arrayRef[1]);
                        if (piecePos == pos && !gp.master.isFalling)
                        {
                            // The piece's destroy handler runs, then the piece is removed and
                            // dropped from treasureList; break leaves the inner foreach right
                            // after Remove, so the changed list is only enumerated again from the
                            // start.
                            gp.pd.onPieceDestroyed(gp);
                            gp.removePiece();
                            treasureList.Remove(gp);
							break;
						}
					}
				}
                for(int i = 0;i<spawnTreasuerType.Length;i++)
                {
                    if(spawnTreasuerType[i] > 0)
                    {
                        treasureCollect = false;
                        break;
                    }
                }
			}
            
            if (isChristmasTreeGame)
            {
                christmastreeLeft = 0;

                Board[,] boards = gm.board;
                int boardLength = boards.GetLength(0);
                int boardDepth = boards.GetLength(1);

                for (int i = 0; i < boardLength; i++)
                {
                    for (int j = 0; j < boardDepth; j++)
                    {
                        Board b = boards[i, j];
                        foreach (PanelInfo pi in b.panel.pi)
                        {

                            /*
                             * Variables christmastreeLeft will be
                             * a summation of durabilities of the panels
                             */
                            if (pi.pnd is ChristmasTreePanel)
                                christmastreeLeft += pi.durability;
                        }
                    }
                }

            }

            if (isUpMonsterGame)
            {
                // Starts true on each pass and is cleared while any upMonsterCollected entry is
                // positive.
                upMonsterCollectAll = true;
                foreach (Vector2 pos in upMonsterGoal)
                {
                    foreach (GamePiece gp in upMonsterList)
                    {
                        Vector2 piecePos = new Vector2(gp.master.arrayRef[0], gp.master.arrayRef[1]);
                        if (piecePos == pos && !gp.master.isFalling)
                        {
                            gp.removePiece();
                            // Same rule as for treasures: leave the loop right after Remove. A
                            // monster reaching its goal cell is a loss path, not counted as
                            // collected: it sets noMoreType to 2 and starts end-of-game.
                            upMonsterList.Remove(gp);
                            noMoreType = 2;
                            StartCoroutine(gameOver());
                            break;
                        }
                    }
                }
                foreach (int i in upMonsterCollected)
                {
                    if (i > 0)
                    {
                        upMonsterCollectAll = false;
                        break;
                    }
                }
            }

            // These goals are counters lowered outside this loop; once a counter is zero or below
            // its flag is set, and nothing in this class sets these flags back to false.
            if (isColorJellyGame && needColorJelly <= 0)
                isColorJellyCollect = true;

            if (isRandomMonsterGame && randomMonsterNeed <= 0)
                randomMonsterCollect = true;

            if (isLollipopGame && lollipopNeed <= 0)
                isLollipopCollect = true;

            if (isChristmasTreeGame && christmasTreeRequiredNeed <= 0)
                isChristmastreeCollect = true;

            if (isCollectSpecialHV && SpecialHVNeed <= 0)
                isSpecialHVCollect = true;

            if (isCollectSpecialBoom && SpecialBoomNeed <= 0)
                isSpecialBoomCollect = true;

            if (isCollectSpecialRainbow && SpecialRainbowNeed <= 0)
                isSpecialRainbowCollect = true;

            yield return new WaitForSeconds(checkSpeed);
		}
	}

    /// <summary>
    /// Refreshes each top goal label from gum.typeList, where entry [0] is the goal kind (1 piece
    /// type, 2 random monster, 3 treasure type, 4 shaded, 5 boss, 6 rising monster type, 7
    /// lollipop, 8 tree, 9 color jelly, 10 to 12 special pieces) and entry [1] indexes the per-type
    /// arrays for kinds 1, 3 and 6. Kind 1 shows numToGet minus matchCount, so 5 needed and 2
    /// matched shows 3; unknown kinds leave their label unchanged.
    /// </summary>
    public void UpdateUICountLabel()
    {
        for (int i = 0; i < gum.typeList.Count; i++)
        {
            int Type = gum.typeList[i][0];
            int indexNum = gum.typeList[i][1];
            int typeNum = gum.typeList[i][2];
            if (Type == 1)
                gum.changeTopTargetTypeLable(i, numToGet[indexNum] - gm.matchCount[indexNum]);
            else if(Type == 2)
                gum.changeTopTargetTypeLable(i, randomMonsterNeed);
            else if(Type == 3)
                gum.changeTopTargetTypeLable(i, spawnTreasuerType[indexNum]);
            else if(Type == 4)
                gum.changeTopTargetTypeLable(i, shadesRequiredNeed);
            else if(Type == 5)
            {
                // The boss label shows 1 while the boss lives and 0 once isBossDead is set.
                int bossLeft = 1;
                if (isBossDead)
                    bossLeft = 0;
                gum.changeTopTargetTypeLable(i, bossLeft);
            }
            else if(Type == 6)
                gum.changeTopTargetTypeLable(i, upMonsterCollected[indexNum]);
            else if(Type == 7)
                gum.changeTopTargetTypeLable(i, lollipopNeed);
            else if(Type == 8)
                gum.changeTopTargetTypeLable(i, christmasTreeRequiredNeed);
            else if(Type == 9)
                gum.changeTopTargetTypeLable(i, needColorJelly);
            else if(Type == 10)
                gum.changeTopTargetTypeLable(i, SpecialHVNeed);
            else if(Type == 11)
                gum.changeTopTargetTypeLable(i, SpecialBoomNeed);
            else if (Type == 12)
                gum.changeTopTargetTypeLable(i, SpecialRainbowNeed);
        }
    }
    
    /// <summary>
    /// Returns the flag from the latest updateStatus pass, so it can lag the board by up to
    /// checkSpeed seconds.
    /// </summary>
    public bool isCollectedAll() {
		return collectedAll;
	}
	
	/// <summary>
	/// Each pass runs every enabled ending check, and any of them can start gameOver, which sets
	/// isGameOver and so ends this loop after the current wait. Time and move limits are checked
	/// whenever those modes are on, while the goal checks also need their own ending switch.
	/// </summary>
	IEnumerator routineCheck() {
		while(!isGameOver) {
			if(isTimerGame) {checkTime();}
			if(isMaxMovesGame) {checkMoves();}
            if (isScoreGame && scoreEndsGame) { checkScore();}
            if (isClearShadedGame && shadesEndsGame) { checkShaded();}
            if (isGetTypesGame && typeEndsGame) { checkNumsOfType();}
			if(isTreasureGame && treasureEndsGame) { checkTreasures();}
            if (isChristmasTreeGame && christmasTreeEndsGame) { checkChristmasTree();}
            if (isUpMonsterGame && upMonsterEndsGame) { checkUpMonster();}
            if (isBossGame && bossEndGame) {checkBoss(); }
            if (isColorJellyGame && isColorJellyEnd) {checkColorJelly(); }
            if (isMultiCollectGame) {checkMultiCollectGame(); }
			
			yield return new WaitForSeconds(checkSpeed);
		}
	}
	
	/// <summary>
	/// Counts whole seconds by adding 1 after each one-second wait; it stops once isGameOver is
	/// set, so time spent in the end sequence is not counted.
	/// </summary>
	IEnumerator timer() {
	   while(!isGameOver) {
		    timeKeeper++;
			yield return new WaitForSeconds(1f);
		}
	}
	
	void checkTime() {
	   if(TimeGiven <= timeKeeper) {
		   StartCoroutine(gameOver());
	   }
	}

    /// <summary>
    /// Only a score strictly above scoreToReach ends the game: with the default, exactly 10000 does
    /// not.
    /// </summary>
    void checkScore() {
        if (gm.score > scoreToReach)
        {
            GameOverWithOutSpecial = true;
            StartCoroutine(gameOver());
        }
    }
	
	/// <summary>
	/// Running out of moves sets GameOverWithOutSpecial, so the win sequence still converts moves
	/// but does not pop leftover specials.
	/// </summary>
	void checkMoves() {
	   if(gm.moves >= allowedMoves) {
            GameOverWithOutSpecial = true;
		    StartCoroutine(gameOver());
	   }
	}
	
	void checkShaded() {
		if(shadesRequiredNeed == 0) {
			StartCoroutine(gameOver());
		}
	}
	
	void checkNumsOfType() {
	   if(collectedAll) {
		   StartCoroutine(gameOver());
	   }
	}
	
	/// <summary>
	/// Ends the game only when every treasure type count is zero or below; an empty
	/// spawnTreasuerType array ends it on the first check.
	/// </summary>
	void checkTreasures() {
        for(int i=0;i<spawnTreasuerType.Length;i++)
        {
            if(spawnTreasuerType[i] > 0 )
            {
                return;
            }
        }
        StartCoroutine(gameOver());
    }
    void checkChristmasTree()
    {
        if (christmasTreeRequiredNeed == 0)
        {
            StartCoroutine(gameOver());
        }
    }

    void checkUpMonster()
    {
        if (upMonsterCollectAll)
        {
            StartCoroutine(gameOver());
        }
    }

    void checkBoss()
    {
        if (isBossDead)
        {
            StartCoroutine(gameOver());
        }
    }

    void checkColorJelly()
    {
        if (needColorJelly <= 0)
        {
            StartCoroutine(gameOver());
        }
    }

    /// <summary>
    /// Ends the game when every enabled goal reports done, using the flags from updateStatus;
    /// unlike isPlayerWon it ignores the required-to-win switches and the score goal.
    /// </summary>
    void checkMultiCollectGame() {
        bool gameEnd = true;
        if (isGetTypesGame && !collectedAll)
            gameEnd = false;

        if (isRandomMonsterGame && !randomMonsterCollect)
            gameEnd = false;

        if (isTreasureGame && !treasureCollect)
            gameEnd = false;

        if (isClearShadedGame && !shadesCollect)
            gameEnd = false;

        if (isBossGame && !isBossDead)
           gameEnd = false;
        
        if (isUpMonsterGame && !upMonsterCollectAll)
           gameEnd = false;
        
        if (isLollipopGame && !isLollipopCollect)
           gameEnd = false;
        
        if (isChristmasTreeGame && !isChristmastreeCollect)
           gameEnd = false;
        
        if (isColorJellyGame && !isColorJellyCollect)
           gameEnd = false;

        if (isCollectSpecialHV && !isSpecialHVCollect)
            gameEnd = false;

        if (isCollectSpecialBoom && !isSpecialBoomCollect)
            gameEnd = false;

        if (isCollectSpecialRainbow && !isSpecialRainbowCollect)
            gameEnd = false;

        if (gameEnd)
            StartCoroutine(gameOver());

    }

    /// <summary>
    /// Freezes input and moves the state to GameFinalizing at once, then after one second runs the
    /// win sequence if specialTheLeftovers is on and the player has won: win animation, waiting for
    /// the board to settle, turning remaining time or moves into line specials, and popping
    /// specials. Finally it either shows the buy-more panel for a loss by moves, time, an escaped
    /// monster or a bomb, or finishes through noBuyMoves.
    /// </summary>
    IEnumerator gameOver() {

        isBuy = 0;
        gm.audioScript.gameOverSoundFx.play();

		gm.canMove = false;
        gm.gameState = GameState.GameFinalizing;  
		isGameOver = true;
		
		yield return new WaitForSeconds(1f);
		
		if(specialTheLeftovers && isPlayerWon()) {
  			if(isPlayerWon())
            {
                gum.makeAinmationWin();
                gum.showTargetComplete();
                yield return new WaitForSeconds(4f);
            }
            // Conversion waits until GameManager sets checkedPossibleMove, so no special is placed
            // while pieces are still settling.
            while(!gm.checkedPossibleMove)
                yield return new WaitForSeconds(0.5f);

            // Leftover time converts one piece every 0.5 seconds and leftover moves one every 0.2
            // seconds.
            if (isTimerGame)
            {
                while (convertTime())
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
            if(isMaxMovesGame) {
			    while(convertMoves()) {
					yield return new WaitForSeconds(0.2f);
					specialCount++;
				}
				// Once the loop has stopped, convertMoves returns false again without changing
				// anything, so this branch always follows the conversion loop.
				if (!convertMoves()) {
					if(popSpecialsBeforeEnd) {
						if (!GameOverWithOutSpecial) {
							while(true) {
								while(!gm.checkedPossibleMove)
									yield return new WaitForSeconds(0.2f);
								
								// Each round picks one random special, forces its destroy, waits
								// until that piece's pd is gone, then waits half an update step,
								// plus the gravity delay when delayed gravity is on, before
								// scanning the board again.
								if(hasRemainingSpecials()) {
									popASpecialPiece();
									while(popPiece != null && popPiece.pd != null) {
										yield return new WaitForSeconds(0.2f);
									}
									if(gm.delayedGravity)
										yield return new WaitForSeconds((gm.gameUpdateSpeed + gm.gravityDelayTime) * 0.5f);
									else
										yield return new WaitForSeconds(gm.gameUpdateSpeed * 0.5f);
					             } else break;
							}
						}
					} else {
						while(!gm.checkedPossibleMove)
							yield return new WaitForSeconds(1f);
					}
				}
			}
		}
		
		// Second pop pass, also reached when specialTheLeftovers is off, with slower polling and
		// 1.5 update steps between pops; if the moves branch already cleared the specials,
		// hasRemainingSpecials is false on the first round and the loop ends at once.
		if(popSpecialsBeforeEnd && isPlayerWon() && !GameOverWithOutSpecial) {
			while(true) {
				while(!gm.checkedPossibleMove)
					yield return new WaitForSeconds(0.5f);
				
				if(hasRemainingSpecials()) {
					popASpecialPiece();
					while(popPiece != null && popPiece.pd != null) {
						yield return new WaitForSeconds(0.5f);
					}
					if(gm.delayedGravity)
						yield return new WaitForSeconds((gm.gameUpdateSpeed + gm.gravityDelayTime) * 1.5f);
					else
						yield return new WaitForSeconds(gm.gameUpdateSpeed * 1.5f);
				} else break;
			}
		}        
        
        // A lost game offers more moves when moves ran out, time ran out (1), a monster escaped (2) or a countdown
        // bomb went off (3). Code 3 is kept. Otherwise running out of moves wins over 2: with
        // noMoreType 2 and moves used up, the panel is shown with 0.
        if ((gm.moves >= allowedMoves && !isPlayerWon()) || (noMoreType == 2 && !isPlayerWon()) || (noMoreType == 3 && !isPlayerWon()) || (isTimerGame && TimeGiven <= timeKeeper && !isPlayerWon()))
        {
            if (noMoreType == 3)
                noMoreType = 3;
            else if (isTimerGame && TimeGiven <= timeKeeper)
                noMoreType = 1;
            else if (gm.moves >= allowedMoves)
                noMoreType = 0;
            else if (noMoreType == 2)
                noMoreType = 2;
            gum.showBuyMorePanel(noMoreType); // 购买移动次数
            gum.audioPlayer.girl_fail.play ();
        } else {
            noBuyMoves();
        }
    }
	
	/// <summary>
	/// Starts from a win and clears it for each enabled goal that is required to win and not yet
	/// met, so a mode whose required switch is off never blocks a win. With milestones 10000, 20000
	/// and 30000, a score of 25000 is level 2 and exactly 10000 is level 0.
	/// </summary>
	public bool isPlayerWon() {
		bool wonGame = true;

        int scoreLevel = 0;
        if (gm.score > scoreMilestone3)
            scoreLevel = 3;
        else if (gm.score > scoreMilestone2)
            scoreLevel = 2;
        else if (gm.score > scoreToReach)
            scoreLevel = 1;

        if (isScoreGame && scoreRequiredWin && scoreLevel == 0) {
			wonGame = false;
		}

		if(isGetTypesGame && typesRequiredWin && !collectedAll) {
			wonGame = false;
		}

        if (isRandomMonsterGame && randomMonsterRequiredWin && !randomMonsterCollect)
            wonGame = false;
        
        if(isTreasureGame && treasureRequiredWin && !treasureCollect) {
			wonGame = false;
		}
			
		if(isClearShadedGame && shadesRequiredWin && !shadesCollect) {
			wonGame = false;
		}

        if (isBossGame && isBossRequiredWin && !isBossDead)
        {
            wonGame = false;
        }
        
        if (isUpMonsterGame && upMonsterRequiredWin && !upMonsterCollectAll)
        {
           wonGame = false;
        }
        
        if (isLollipopGame && LollipopRequiredWin && !isLollipopCollect)
        {
           wonGame = false;
        }
        
        if (isChristmasTreeGame && christmasTreeRequiredWin && !isChristmastreeCollect)
        {
           wonGame = false;
        }
        
        if (isColorJellyGame && isColorJellyRequiredWin && !isColorJellyCollect)
        {
           wonGame = false;
        }

        if (isCollectSpecialHV && SpecialHVRequiredWin && !isSpecialHVCollect)
        {
            wonGame = false;
        }

        if (isCollectSpecialBoom && SpecialBoomRequiredWin && !isSpecialBoomCollect)
        {
            wonGame = false;
        }

        if (isCollectSpecialRainbow && SpecialRainbowRequiredWin && !isSpecialRainbowCollect)
        {
            wonGame = false;
        }
        return wonGame;

	}

    /// <summary>
    /// Final step when gameOver shows no buy-more panel; setting GameOver also ends updateStatus
    /// after its current wait. It is public, so other code can finish the game the same way.
    /// </summary>
    public void noBuyMoves()
    {
        gm.gameState = GameState.GameOver;
        validateWinLose();
    }
	
	// game return
	public void setIsGameOver(bool isGameOver) {
	    // Setting false after the loops have exited does not restart routineCheck or timer; only a
	    // new StartCoroutine does that.
	    this.isGameOver = isGameOver;
    }
    
	/// <summary>
	/// The result is shown only when a GameOverMessage object is assigned, even though the message
	/// itself goes through gum.
	/// </summary>
	void validateWinLose() {
        
		
		bool wonGame = isPlayerWon();

        if (GameOverMessage != null)
        {
            gum.showWinOrLose(wonGame, gm.score);
        }
	}
	
	
	/// <summary>
	/// Converts one piece while at least one second remains and spends secondsPerSpecial per piece;
	/// it returns false once less than one second is left, which ends the gameOver loop.
	/// </summary>
	bool convertTime() {
		if(TimeGiven - timeKeeper >= 1) {
			randomSpecialABoard();
			timeKeeper += secondsPerSpecial;
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Shrinks allowedMoves instead of raising the moves used, then updates the moves label with
	/// what is left.
	/// </summary>
	bool convertMoves() {
		if(allowedMoves - gm.moves >= 1) {
			randomSpecialABoard();
			allowedMoves -= movesPerSpecial;
		    gum.updateMovedLable(allowedMoves - gm.moves);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Picks a board through getRandomBoard, plays the sound and conversion animation there, sends
	/// a pop effect to it, and turns its piece into a horizontal or vertical special with equal
	/// chance, since Random.Range(0, 2) yields 0 or 1. It clears CanPopLeftSteps and sets
	/// CanDropCoin, and nothing in this class resets them.
	/// </summary>
	void randomSpecialABoard() {
        CanPopLeftSteps = false;

        CanDropCoin = true;
		
		Board selected = getRandomBoard();
		
		gm.audioScript.convertingSpecialFx.play();
		gm.animScript.doAnim(animType.CONVERTSPEC, selected.arrayRef[0], selected.arrayRef[1]);

        popEffectToPiece(selected);

        GameObject pmObj = gm.pieceManager;
		switch(Random.Range(0, 2)) {
			case 0: selected.convertToSpecialNoDestroy(pmObj.GetComponent<HorizontalPiece>(), selected.piece.slotNum); break;
			case 1: selected.convertToSpecialNoDestroy(pmObj.GetComponent<VerticalPiece>(), selected.piece.slotNum); break;
		}
	}

    /// <summary>
    /// Same conversion as randomSpecialABoard, without the flags or the pop effect, keeping the
    /// chosen board in selected_temp.
    /// </summary>
    public void PetrandomSpecialABoard()
    {
        selected_temp = getRandomBoard();

        gm.audioScript.convertingSpecialFx.play();
        gm.animScript.doAnim(animType.CONVERTSPEC, selected_temp.arrayRef[0], selected_temp.arrayRef[1]);

        GameObject pmObj = gm.pieceManager;
        switch (Random.Range(0, 2))
        {
            case 0: selected_temp.convertToSpecialNoDestroy(pmObj.GetComponent<HorizontalPiece>(), selected_temp.piece.slotNum); break;
            case 1: selected_temp.convertToSpecialNoDestroy(pmObj.GetComponent<VerticalPiece>(), selected_temp.piece.slotNum); break;
        }
    }

    /// <summary>
    /// Like PetrandomSpecialABoard, but always makes a bomb special in the piece's current slot.
    /// </summary>
    public void PetrandomSpecialABoard_Bomb()
    {
        selected_temp = getRandomBoard();

        gm.audioScript.convertingSpecialFx.play();
        gm.animScript.doAnim(animType.CONVERTSPEC, selected_temp.arrayRef[0], selected_temp.arrayRef[1]);

        GameObject pmObj = gm.pieceManager;
        selected_temp.convertToSpecialNoDestroy(pmObj.GetComponent<BombPiece>(), selected_temp.piece.slotNum);
    }

    /// <summary>
    /// Makes the five-match special, passing slot 0 instead of the piece's slotNum.
    /// </summary>
    public void PetrandomSpecialABoard_Wipe()
    {
        selected_temp = getRandomBoard();

        gm.audioScript.convertingSpecialFx.play();
        gm.animScript.doAnim(animType.CONVERTSPEC, selected_temp.arrayRef[0], selected_temp.arrayRef[1]);

        GameObject pmObj = gm.pieceManager;
        selected_temp.convertToSpecialNoDestroy(pmObj.GetComponent<SpecialFive>(), 0);
    }
	
	/// <summary>
	/// The first phase draws boards without repeats and discards each drawn board that is empty or
	/// not holding a NormalPiece, so every board is tried at most once and each normal piece has an
	/// equal chance.
	/// </summary>
	Board getRandomBoard() {
		/*
		 * First get all boards with normal pieces
		 */
		List<Board> leftBoards = new List<Board>();
		
		Board[,] boards = gm.board;
		int boardLength = boards.GetLength(0);
		int boardDepth = boards.GetLength (1);
		
		for(int i = 0; i < boardLength; i++) {
			for(int j = 0; j < boardDepth; j++) {
				Board b = boards[i, j];
				leftBoards.Add(b);
			}
		}
		
		while(leftBoards.Count > 0) {
            Board boardResult = leftBoards[Random.Range(0, leftBoards.Count)];
            if (boardResult.isFilled && boardResult.piece.pd is NormalPiece)
            {
                return boardResult;
            }
            else
            {
                leftBoards.Remove(boardResult);
            }
		}
		
		/*
		 * When there are no boards with normal pieces left,
		 * Just return them boards with special pieces on them
		 * so the game will not be stuck because there is
		 * no more normal pieces to convert
		 */
		while(true) {
			// This second search draws coordinates at random with repeats and accepts any filled
			// board, special or not. It keeps trying until one is found.
			Board boardResult = boards[Random.Range(0, gm.boardWidth), Random.Range(0, gm.boardHeight)];
			if(boardResult.isFilled)
            {
                return boardResult;
            }

		}
	}

    /// <summary>
    /// Collects filled boards whose piece is not normal, is destructible and is not marked
    /// ignorePopSpecial; popASpecialPiece picks from this list.
    /// </summary>
    bool hasRemainingSpecials() {
		specialLeftOvers.Clear();
		
		Board[,] boards = gm.board;
		int boardLength = boards.GetLength(0);
		int boardDepth = boards.GetLength (1);
		
		for(int i = 0; i < boardLength; i++) {
			for(int j = 0; j < boardDepth; j++) {
				Board b = boards[i, j];
				if(b.isFilled && !(b.pd is NormalPiece) && b.pd.isDestructible
				    && !b.pd.ignorePopSpecial) {
					specialLeftOvers.Add(b);
				}
			}
		}
		
		if(specialLeftOvers.Count > 0)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Must follow a true hasRemainingSpecials, as it indexes the list that call filled; the piece
	/// is saved in popPiece before forceDestroyBox so gameOver can watch it.
	/// </summary>
	void popASpecialPiece() {
		int index = Random.Range(0, specialLeftOvers.Count);
		popPiece = specialLeftOvers[index].piece;
		specialLeftOvers[index].forceDestroyBox();
	}

    /// <summary>
    /// Maps the board's world position through the main camera to screen space and then into the UI
    /// camera's world space, so the effect flies to the cell within the UI hierarchy. A clone of
    /// popEffect is made beside the template, shown at 0.8 scale and moved at speed 3, and iTween
    /// then calls destroySprite on this object with the clone.
    /// </summary>
    private void popEffectToPiece(Board bd)
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(bd.position);
        pos.z = 0;

        Vector3 worldpos = UICamera.currentCamera.ScreenToWorldPoint(pos);
        GameObject obj = (GameObject)Instantiate(popEffect, popEffect.transform.position, Quaternion.identity);
        obj.transform.parent = popEffect.transform.parent;

        obj.gameObject.SetActive(true);
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        GameObject spObj = obj.transform.Find("tuowei1").gameObject;

        iTween.MoveTo(obj.gameObject, iTween.Hash("position", worldpos, "speed", 3, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "destroySprite", "oncompletetarget", gameObject, "oncompleteparams", obj));
    }

    /// <summary>
    /// iTween calls this through its name string, so renaming it leaves every effect clone in the
    /// scene.
    /// </summary>
    private void destroySprite(GameObject c)
    {
        Destroy(c);
    }

    /// <summary>
    /// Builds the goal display for a types game: for each wanted active type it records the index
    /// in gm.slotList and shows a skin icon, plus a text mesh when textHolder is set, on one row.
    /// Without placeholderPanel it only logs an error and slotList stays unchanged.
    /// </summary>
    void setUpTypes() {
		if(placeholderPanel != null) {
			
			int num = 0;
			
			/*
			 * Find out all the number of types is gonna be used
			 */
			
			for(int i=0; i<gm.pieceTypes[0].skin.Length; i++) {
                if (numToGet[i] > 0 && i < gm.NumOfActiveType)
                {
					
					gm.slotList.Add(i);
					
					GameObject g = Instantiate(gm.pieceTypes[0].skin[i]) as GameObject;
					g.transform.parent = placeholderPanel.transform;
					
					Bounds bounds = JMFUtils.findObjectBounds(g);
					// Scales the icon so its larger side becomes 2.5 units: a skin 5 units tall
					// gets scale 0.5. The clamp keeps a zero-size bound from dividing by zero.
					float xDim = (2.5f / Mathf.Clamp(
						Mathf.Max(bounds.size.x, bounds.size.y), 0.0000001f, float.MaxValue));
					g.transform.localScale = new Vector3(xDim, xDim, xDim);
					// Rows step down by 3 units: the first wanted type sits at y -3 and the second
					// at -6, each with its text 4 units to the right at x 5.
					g.transform.localPosition = new Vector3(1, -(num*3+3));
					
					if(textHolder) {
						desc[i] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
					
						desc[i].transform.parent = placeholderPanel.transform;
						desc[i].transform.localPosition = new Vector3(5, -(num*3+3));
					}
					
					num ++;
				}
			}
			
		}else {
			Debug.LogError("Placeholder panel missing for types... unable to create.Check winning conditions script again!");
		} 
	}
	
	/// <summary>
	/// Returns true with about one chance in 100 / chanceToSpawn, rounded down, while fewer than
	/// maxOnScreen treasures exist: 10 gives hit 10 and a 1 in 10 chance, while 30 gives 3.33, cut
	/// to 3, so 1 in 3.
	/// </summary>
	public bool canSpawnTreasure() {
		if(isTreasureGame && treasureList.Count < maxOnScreen) {
			int hit = (int) (1.0/(chanceToSpawn/100.0));

			int i = Random.Range(0, hit);
			if(i == 0) {
				return true;
			}
		}
		return false;
	}


    /// <summary>
    /// Same odds as canSpawnTreasure, using upMonsterChanceToSpawn, and never during
    /// GameFinalizing, so no monster appears during the end sequence.
    /// </summary>
    public bool canSpawnUpMonster()
    {
        if (isUpMonsterGame && upMonsterList.Count < upMonsterMaxOnScreen && gm.gameState != GameState.GameFinalizing)
        {
            int hit = (int)(1.0 / (upMonsterChanceToSpawn / 100.0));

            int i = Random.Range(0, hit);
            if (i == 0)
            {
                return true;
            }
        }
        return false;
    }

    #region PanelLogic
    /// <summary>
    /// Same odds formula with countDownBoomSpawn, with no cap on how many bombs exist.
    /// </summary>
    public bool canSpawnCountdownBoom()
    {
        if (isHaveCountDownBoom)
        {
            int hit = (int)(1.0 / (countDownBoomSpawn / 100.0));

            int i = Random.Range(0, hit);
            if (i == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same odds formula with PopPieceSpawn, used only when pop pieces are enabled.
    /// </summary>
    public bool canSpawnPopOff()
    {
        if (isHavePopPiece)
        {
            int hit = (int)(1.0 / (PopPieceSpawn / 100.0));

            int i = Random.Range(0, hit);
            if (i == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Coin odds use the same formula with no mode switch, so any level can roll coins.
    /// </summary>
    public bool canSpawCoin()
    {
        int hit = (int)(1.0 / (CoinSpawn / 100.0));

        int i = Random.Range(0, hit);
        if (i == 0)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Marks the loss reason as a countdown bomb, so gameOver keeps code 3 for the buy-more panel.
    /// </summary>
    public void CountDownBoomTriger()
    {
        
        noMoreType = 3;
        StartCoroutine(gameOver());
    }


    /// <summary>
    /// Grows at most one chocolate per call, one second after it starts. It takes random chocolates
    /// from a copy of the list and checks the neighbours (x, y+1), (x+1, y), (x, y-1), (x-1, y) in
    /// that order; the first one canSpawPanel accepts gets panel type 12 with durability 1. A
    /// chocolate with no such neighbour is dropped from the copy and another one is tried.
    /// </summary>
    public IEnumerator SpawChocolate()
    {
        
        int chocolateCount = chocolatePanelList.Count;

        yield return new WaitForSeconds (1);
        if (chocolateCount > 0 && !isDestroyChoc)
        {
            

            List<BoardPanel> tempList = new List<BoardPanel>(chocolatePanelList);
            int[] newArrayRef = { -1, -1 };
            while (tempList.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, tempList.Count);
                BoardPanel thisChocolate = tempList[index];
                int[] thischocolatepos = thisChocolate.master.arrayRef;

                if (canSpawPanel(thischocolatepos[0], thischocolatepos[1] + 1))
                {
                    newArrayRef[0] = thischocolatepos[0];
                    newArrayRef[1] = thischocolatepos[1] + 1;
                    break;
                }
                if (canSpawPanel(thischocolatepos[0] + 1, thischocolatepos[1]))
                {
                    newArrayRef[0] = thischocolatepos[0] + 1;
                    newArrayRef[1] = thischocolatepos[1];
                    break;
                }
                if (canSpawPanel(thischocolatepos[0], thischocolatepos[1] - 1))
                {
                    newArrayRef[0] = thischocolatepos[0];
                    newArrayRef[1] = thischocolatepos[1] - 1;
                    break;
                }
                if (canSpawPanel(thischocolatepos[0] - 1, thischocolatepos[1]))
                {
                    newArrayRef[0] = thischocolatepos[0] - 1;
                    newArrayRef[1] = thischocolatepos[1];
                    break;
                }
                
                tempList.RemoveAt(index);
            }
            // Both values stay -1 when no chocolate had a free neighbour, and then nothing is
            // placed.
            if (newArrayRef[0] != -1 && newArrayRef[1] != -1)
            {
                gm.board[newArrayRef[0], newArrayRef[1]].panel.setType(gm.panelTypes[12], 1);
            }
        }

    }

    /// <summary>
    /// A cell can take a new panel only when it is inside the board, holds a piece, and one of its
    /// panel layers is a BasicPanel.
    /// </summary>
    bool canSpawPanel(int ref1, int ref2)
    {
        if (!gm.inside(ref1, ref2)) return false;
        Board thisBoard = gm.board[ref1, ref2];
        foreach (PanelInfo pi in thisBoard.panel.pi)
        {
            if (pi.pnd is BasicPanel && thisBoard.isFilled)
                return true;
        }
        return false;
    }

    /// <summary>
    /// After a one-second wait, grows each flowerpot's column of flowers upward by at most one cell
    /// per call.
    /// </summary>
    public IEnumerator FlowerGroupUp()
    {
        yield return new WaitForSeconds(1);
        if (flowerList.Count > 0)
        {
            for (int i = 0; i < flowerpotList.Count; i++)
            {
                int potX = flowerpotList[i].master.arrayRef[0];
                int maxY = 1;
                bool breakthis = false;
                // A flower recorded as destroyed in this pot's column blocks growth in that column
                // for this call, and one record is consumed.
                for (int k = 0; k < destroyFlower.Count; k++)
                {
                    if (destroyFlower[k].master.arrayRef[0] == potX)
                    {
                        destroyFlower.Remove(destroyFlower[k]);
                        breakthis = true;
                        break;
                    }
                }
                // Finds the highest flower y in the pot's column, starting from 1, and growth
                // lands one cell above it: flowers at y 3 and 4 give a new flower at y 5.
                for (int j = 0; j < flowerList.Count; j++)
                {
                    if (breakthis)
                        break;
                    if (flowerList[j].master.arrayRef[0] == potX && flowerList[j].master.arrayRef[1] > maxY)
                        maxY = flowerList[j].master.arrayRef[1];
                }
                int[] nextArrayRef = { potX, maxY + 1 };
                if (canSpawPanel(nextArrayRef[0], nextArrayRef[1]) && !breakthis)
                {
                    gm.board[nextArrayRef[0], nextArrayRef[1]].panel.addType(gm.panelTypes[14], 1);
                    // A new flower gets strength 2 when the cell below it has durability 1, and 1
                    // otherwise.
                    if (gm.board[nextArrayRef[0], nextArrayRef[1] - 1].panel.durability == 1)
                        gm.board[nextArrayRef[0], nextArrayRef[1]].panel.setStrength(2);
                    else
                        gm.board[nextArrayRef[0], nextArrayRef[1]].panel.setStrength(1);
                }

            }
        }
        else
        {
            // With no flowers yet, each pot gets one flower directly above it at strength 1; the
            // first pot whose upper cell cannot take a panel ends the whole call, so later pots
            // get none.
            for (int i = 0; i < flowerpotList.Count; i++)
            {
                BoardPanel pot = flowerpotList[i];
                int[] nextArrayref = { pot.master.arrayRef[0], pot.master.arrayRef[1] + 1 };
                if (canSpawPanel(nextArrayref[0], nextArrayref[1]))
                {
                    gm.board[nextArrayref[0], nextArrayref[1]].panel.addType(gm.panelTypes[14], 1);
                    gm.board[nextArrayref[0], nextArrayref[1]].panel.setStrength(1);
                }
                else
                    yield break;
            }
        }
    }

    /// <summary>
    /// Each call counts down every monster's waiting moves and moves each monster whose count is
    /// used up to a random open neighbour. It reads copies of both lists by position, while
    /// randomMonsterMove[i] itself is decremented in place.
    /// </summary>
    public IEnumerator RaomdMonsterMove()
    {
        yield return new WaitForSeconds(0f);
        List<BoardPanel> tempPanel = new List<BoardPanel>();
        List<int> tempMoves = new List<int>();
        foreach (BoardPanel b in randomMosnsterList)
        {
            tempPanel.Add(b);       
        }
        foreach (int moves in randomMonsterMove)
        {
            tempMoves.Add(moves);   
        }
        
        for(int i = 0; i < tempPanel.Count; i++)
        {
            Board board = tempPanel[i].master;
            int[] monsterPos = board.panel.master.arrayRef;
            // A durability 2 monster that is due to move is raised to 3 whether or not it finds an
            // open cell, and a move carries that durability to the new cell.
            if(board.panel.durability == 2 && tempMoves[i] <= 0){
                board.panel.durability = 3;
            }
            if (tempMoves[i] > 0)
            {
                randomMonsterMove[i]--;
            }
            else
            {
                int[] newArrayRef = { -1, -1 };
                List<int[]> openCells = new List<int[]>();
                if (canSpawPanel(monsterPos[0], monsterPos[1] + 1))
                {
                    int[] tempArrayRef = new int[2];
                    tempArrayRef[0] = monsterPos[0];
                    tempArrayRef[1] = monsterPos[1] + 1;
                    openCells.Add(tempArrayRef);
                }
                if (canSpawPanel(monsterPos[0] + 1, monsterPos[1]))
                {
                    int[] tempArrayRef = new int[2];
                    tempArrayRef[0] = monsterPos[0] + 1;
                    tempArrayRef[1] = monsterPos[1];
                    openCells.Add(tempArrayRef);
                }
                if (canSpawPanel(monsterPos[0], monsterPos[1] - 1))
                {
                    int[] tempArrayRef = new int[2];
                    tempArrayRef[0] = monsterPos[0];
                    tempArrayRef[1] = monsterPos[1] - 1;
                    openCells.Add(tempArrayRef);
                }
                if (canSpawPanel(monsterPos[0] - 1, monsterPos[1]))
                {
                    int[] tempArrayRef = new int[2];
                    tempArrayRef[0] = monsterPos[0] - 1;
                    tempArrayRef[1] = monsterPos[1];
                    openCells.Add(tempArrayRef);
                }
                // The neighbour is chosen with equal chance among the open cells; with none open
                // the monster stays where it is and keeps its used-up count.
                int randomResult = UnityEngine.Random.Range(0, openCells.Count);
                if (openCells.Count > 0)
                {
                    newArrayRef = openCells[randomResult];
                }
                else
                {
                    continue;
                }
                if (newArrayRef[0] != -1 && newArrayRef[1] != -1)
                {
                    // A move writes panel type 15 with the monster's durability to the target cell
                    // and resets the old cell to panel type 0 with durability 0.
                    gm.board[newArrayRef[0], newArrayRef[1]].panel.setType(gm.panelTypes[15], board.panel.durability);
                    board.panel.setType(gm.panelTypes[0], 0);
                    gm.audioScript.randomMonster_move.play_withoutGM(gm.audioScript);
                }
            }          
        }
    }
    void moveEnd(Board board)
    {

    }

    /// <summary>
    /// Places the boss sprite at the centre of the bounding box of all BossPanel cells, using their
    /// defaultPanel local positions: cells spanning x 1 to 3 and y 2 to 4 put the boss at (2, 3).
    /// The bounds start from the first boss cell found while all four values are still zero. It
    /// then finds the idle, swim and dead child objects and adds a hidden blood bar filled to
    /// totalbloodcount.
    /// </summary>
    public void createBossPanel()
    {
        int length = 0;
        float xmin = 0;
        float xmax = 0;
        float ymin = 0;
        float ymax = 0;
        Board[,] boards = JMFUtils.gm.board;
        int boardLength = boards.GetLength(0);
        int boardDepth = boards.GetLength(1);

        for (int i = 0; i < boardLength; i++)
        {
            for (int j = 0; j < boardDepth; j++)
            {
                Board board = boards[i, j];

                foreach (PanelInfo pi in board.panel.pi)
                {
                    if (pi.pnd is BossPanel)
                    {
                        length += 1;
                        float cenX = board.panel.defaultPanel.transform.localPosition.x;
                        float cenY = board.panel.defaultPanel.transform.localPosition.y;
                        if (xmin == 0 && xmax == 0 && ymin == 0 && ymax == 0)
                        {
                            xmin = xmax = board.panel.defaultPanel.transform.localPosition.x;
                            ymin = ymax = board.panel.defaultPanel.transform.localPosition.y;
                        }
                        xmin = xmin < cenX ? xmin : cenX;
                        xmax = xmax > cenX ? xmax : cenX;
                        ymin = ymin < cenY ? ymin : cenY;
                        ymax = ymax > cenY ? ymax : cenY;
                    }
                }
            }
        }
        // The position is given at Instantiate and set again as localPosition after parenting, so
        // the centre ends up relative to the GameManager object.
        BossPanelobj = Instantiate(BossSprite, new Vector3((xmin + xmax) / 2, (ymin + ymax) / 2, -79), Quaternion.identity) as GameObject;
        BossPanelobj.transform.parent = gm.gameObject.transform;
        BossPanelobj.transform.localPosition = new Vector3((xmin + xmax) / 2, (ymin + ymax) / 2, -79);
        BossIdleStatus = BossPanelobj.transform.FindChild("BossPanel").gameObject;
        BossSwim = BossPanelobj.transform.FindChild("BossPanel2").gameObject;
        BossDead = BossPanelobj.transform.FindChild("BossPanel3").gameObject;
        BloodBarobj = Instantiate(bloodbar);
        BloodBarobj.transform.parent = BossPanelobj.transform;
        BloodBarobj.transform.localScale = new Vector3(0.052f, 0.07f, 1);
        BloodBarobj.transform.localPosition = new Vector3(0, -2.7f, 8.8f);
        BloodBarobj.gameObject.GetComponent<BloodBar1>().total_count = totalbloodcount.ToString();
        BloodBarobj.gameObject.GetComponent<BloodBar1>().current_count = totalbloodcount.ToString();
        BloodBarobj.gameObject.GetComponent<BloodBar1>().setBoolBarStatus();
        BloodBarobj.gameObject.GetComponent<UISlider>().numberOfSteps = totalbloodcount;
        // The bar stays hidden until showBloodBar is called.
        BloodBarobj.SetActive(false);
    }

    public void showBloodBar()
    {
        if(BloodBarobj != null)
        {
            BloodBarobj.SetActive(true);
        }
    }

    /// <summary>
    /// One second after each call, every pop piece switches by move parity: an even move count,
    /// such as 4, resets them to piece type 11, while an odd one, such as 5, resets them to type 12
    /// and reruns the piece type 0 pattern check at each piece's cell.
    /// </summary>
    public IEnumerator changePopStatus()
    {
        yield return new WaitForSeconds(1);
        if (gm.moves % 2 == 0)
        {
            if (PopList.Count > 0)
            {
                for (int i = 0; i < PopList.Count; i++)
                {
                    GamePiece gp = PopList[i];
                    int current_slotNum = gp.slotNum;
                    gp.resetMe(gm.pieceTypes[11], current_slotNum);
                }

            }
        }
        else
        {
            if (PopList.Count > 0)
            {

                for (int i = 0; i < PopList.Count; i++)
                {
                    GamePiece gp = PopList[i];
                    int current_slotNum = gp.slotNum;
                    gp.resetMe(gm.pieceTypes[12], current_slotNum);
                    gm.pieceTypes[0].checkPattern(gp.master.arrayRef[0], gp.master.arrayRef[1]);
                }


            }
        }
    }
    #endregion

    /// <summary>
    /// Rotates through the treasure types still needed: with spawnTreasuerType {2, 0, 1} the active
    /// list is {0, 2}, the first call raises treasureSpawned to 1 and returns type 2, and the next
    /// returns type 0. With no type still needed it returns 0.
    /// </summary>
    public int TreasureTypeSpawn()
    {
        typeActive.Clear();
        for(int i=0;i<spawnTreasuerType.Length;i++)
        {
            if(spawnTreasuerType[i] <= 0)
            {
                continue;
            }
            typeActive.Add(i);
        }
        int num = 0;
        treasureSpawned += 1;
        if (typeActive.Count > 0)
        {
            num = typeActive[treasureSpawned % typeActive.Count];
        }
        else
        {
            num = 0;
        }
        return num;
    }
}
