/*
 * Runs the step-by-step in-game tutorial for the loaded level, keeping its progress in the static
 * Guidedata fields so other code can read and set it. Start clears that state, turns the scene
 * name into a zero-based level index, looks up the level's guide type and starts GuideUpdate,
 * which polls once a second. When guide_change_nextstate is true, the loop shows the current step:
 * overlays, a localized label from the GuideTypeData tables indexed by level and step, board cells
 * raised above the overlay, and a thumb tweened between two cells. ShowNextGuide sets
 * guide_state_wait, and the loop then starts guideWaitTime. That coroutine hides everything, waits
 * two seconds and moves to the next step, or ends the guide and records progress.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;


public class GuideManager : MonoBehaviour {
	public GameObject obj_bg;			//背景
	public GameObject obj_topbg;		//背景装饰
	public GameObject obj_thumb;		//拇指
	public GameObject obj_showlabelSprite;				//提示文字
	public GameObject obj_label;		//文本
	public GameObject obj_nextbutton;	//下一个按钮

	/// <summary>
	/// Alternate callout used only for level index 9, step 2, in place of obj_showlabelSprite and
	/// obj_label.
	/// </summary>
	public GameObject obj_showlabelSprite_10_3;				//提示文字
	public GameObject obj_label_10_3;		//文本

	/// <summary>
	/// Alternate callout used only for level index 14, step 0.
	/// </summary>
	public GameObject obj_showlabelSprite_15_1;				//提示文字
	public GameObject obj_label_15_1;		//文本

	/// <summary>
	/// Zero-based level index used as the first index into every GuideTypeData table; it matches
	/// Guidedata.current_level once Start has run.
	/// </summary>
	int current_level;
	/// <summary>
	/// Guide type of this level, fixed in Start and passed to ChangeGuideState each time a step is
	/// shown.
	/// </summary>
	GuideType type;

	/// <summary>
	/// Indexed 0 to 3 for level indices 5, 12, 18 and 25 in ChangeToGameLayerproperty.
	/// </summary>
	public Sprite[] property;//游戏开始时的四个引导用到的块的样式

	private static GameManager gm
	{
		get { return JMFUtils.gm; }
	}
	// Use this for initialization
	void Start () {
		// Guidedata is static, so flags left from the previous scene must be cleared before the
		// new level is read.
		initData();

		// Scene names are level numbers, so subtracting 1 gives the index; for example, scene "10"
		// gives 9, the index handled as a special case in ChangeToGameLayer.
		Guidedata.current_level = int.Parse(Application.loadedLevelName)-1;

		current_level = Guidedata.current_level;
		// From index 50 up, Start returns before reading level_have_guide, so GuideUpdate is never
		// started for that scene.
		if (Guidedata.current_level>=50)
		{
			return;
		}
		type = GuideTypeData.level_have_guide[current_level];
		if (type != GuideType.Guide_null)
		{
			// Levels of type Guide_null leave guide_state false, so GuideUpdate keeps idling.
			Guidedata.guide_state = true;
		}

		StartCoroutine("GuideUpdate");
	}

	/// <summary>
	/// Also called from GuideUpdate to shut the guide down, which is why it resets the instance
	/// fields as well as the static flags.
	/// </summary>
	void initData()
	{
		current_level = 0;
		type = GuideType.Guide_null;

		Guidedata.current_level = 0;
		Guidedata.current_guide_level = 0;
		Guidedata.guide_state = false;
		Guidedata.guide_state_wait = false;
		Guidedata.guide_state_waiting = false;
		Guidedata.guide_change_nextstate = false;
	}
	/// <summary>
	/// Guide_selectLayer only raises the flag and changes nothing on screen; the two game-layer
	/// types also build the step's display.
	/// </summary>
	void ChangeGuideState(GuideType type)
	{
		switch (type) {
			case GuideType.Guide_null:
				Guidedata.guide_state = false;
				break;
			case GuideType.Guide_selectLayer:
				Guidedata.guide_state = true;
				break;
			case GuideType.Guide_gameLayer:
				Guidedata.guide_state = true;
				ChangeToGameLayer();
				break;
			case GuideType.Guide_gameLayerProperty:
				Guidedata.guide_state = true;
				ChangeToGameLayerproperty();
				break;
		}
	}

	void ChangeToSelectLayer()
	{
		obj_bg.SetActive(true);
		obj_topbg.SetActive(true);

	}

	/// <summary>
	/// Builds one swap step. It picks the callout variant and sets its text from
	/// guidegamelnewplay_label[level, step, 0]. It places the next button, chooses the top
	/// background, lifts the step's cells to sort order 2, and then shows either the next button or
	/// the animated thumb.
	/// </summary>
	void ChangeToGameLayer()
	{
		obj_bg.SetActive (true);
		obj_topbg.SetActive (true);

		if( Guidedata.current_level == 9) {//游戏10的第三步提示
			if(Guidedata.current_guide_level == 2) {
				obj_showlabelSprite_10_3.SetActive(true);
				obj_label_10_3.SetActive(true);
				
				UILabel label = obj_label_10_3.GetComponent<UILabel>();
				label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);

				// The x and y are local coordinates, but z is copied from the button's world
				// position.
				obj_nextbutton.transform.localPosition = new Vector3(199.6f,25.79f,obj_nextbutton.transform.position.z);
			} else {
				obj_showlabelSprite.SetActive(true);
				
				UILabel label = obj_label.GetComponent<UILabel>();
				label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);

				obj_nextbutton.transform.localPosition = new Vector3(97f,193f,obj_nextbutton.transform.position.z);
			}
		} else if( Guidedata.current_level == 14 ) {//游戏15的第一步提示
			if(Guidedata.current_guide_level == 0) {
				obj_showlabelSprite_15_1.SetActive(true);
				obj_label_15_1.SetActive(true);
				
				UILabel label = obj_label_15_1.GetComponent<UILabel>();
				label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);
				
				obj_nextbutton.transform.localPosition = new Vector3(188.5f,-15.96f,obj_nextbutton.transform.position.z);
			} else {
				obj_showlabelSprite.SetActive(true);
				
				UILabel label = obj_label.GetComponent<UILabel>();
				label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);
				
				obj_nextbutton.transform.localPosition = new Vector3(97f,193f,obj_nextbutton.transform.position.z);
			}
		} else {
			obj_showlabelSprite.SetActive(true);
			
			UILabel label = obj_label.GetComponent<UILabel>();
			label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);
			
			obj_nextbutton.transform.localPosition = new Vector3(97f,193f,obj_nextbutton.transform.position.z);
		}

		//设置背景图片
		GameObject bg = obj_bg.transform.Find ("bg_mormal").gameObject;
		bg.SetActive (true);
		
		// Level index 7 has its own top overlay for steps 0 and 1; later steps fall back to the
		// default one.
		if (Guidedata.current_level == 7) {
			if (Guidedata.current_guide_level == 0) {
				GameObject bgtop = obj_topbg.transform.Find ("bg_8_0").gameObject;
				bgtop.SetActive (true);
			} else if (Guidedata.current_guide_level == 1) {
				GameObject bgtop = obj_topbg.transform.Find ("bg_8_1").gameObject;
				bgtop.SetActive (true);
			} else {
				GameObject bgtop = obj_topbg.transform.Find ("bg_mormal").gameObject;
				bgtop.SetActive (true);
			}
		} else {
			GameObject bgtop = obj_topbg.transform.Find ("bg_mormal").gameObject;
			bgtop.SetActive (true);
		}

		//得到layer信息
		resetBoardSortLayer(2);
		
		int x1, y1, x2, y2;
		//获得交换2个board的位置信息
		x1 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 0, 0];
		y1 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 0, 1];
		x2 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 1, 0];
		y2 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 1, 1];
		
		// A step without a swap shows the next button, which leads to ShowNextGuide. A step with a
		// swap hides the button and shows the thumb instead.
		if (x1 == -1 || y1 == -1 || x2 == -1 || y2 == -1 || x2 == -1 || y2 == -1) {
			obj_nextbutton.SetActive (true);
			obj_thumb.SetActive (false);
		} else {
			obj_nextbutton.SetActive (false);
			obj_thumb.SetActive (true);
		}
		
		// activeSelf reflects the choice just made, so gm.board is indexed only when all four
		// coordinates are not -1.
		if (obj_thumb.activeSelf) {
			Vector3 startPosition;
			Vector3 endPosition;
			Board current_board;
			Board next_board;
			current_board = gm.board [x1, y1];
			next_board = gm.board [x2, y2];
			
			startPosition = current_board.position;
			endPosition = next_board.position;
			
			// 不断弹出拇指box
			TweenPosition tweenPositionScript = obj_thumb.GetComponent<TweenPosition>();
			// z is zeroed. ResetToBeginning before Play restarts the tween from the first cell
			// even if it already ran for an earlier step.
			tweenPositionScript.from = new Vector3(startPosition.x, startPosition.y, 0);
			tweenPositionScript.to = new Vector3(endPosition.x, endPosition.y, 0);
			tweenPositionScript.duration = 0.8f;
			tweenPositionScript.ResetToBeginning();
			tweenPositionScript.Play();
		}
		
	}

	/// <summary>
	/// Variant for steps that introduce a special piece. It changes no sort orders and sets no top
	/// background. It shows propertySprite on the thumb, using the sprite for the level, and tweens
	/// it for 1.5 seconds.
	/// </summary>
	void ChangeToGameLayerproperty()
	{
		obj_bg.SetActive (true);
		
		obj_showlabelSprite.SetActive(true);
		
		int x1, y1, x2, y2;
		//获得交换2个board的位置信息
		x1 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 0, 0];
		y1 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 0, 1];
		x2 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 1, 0];
		y2 = GuideTypeData.guidegamelnewplay_exchangepoint [current_level, Guidedata.current_guide_level, 1, 1];	
		
		if (x1 == -1 || y1 == -1 || x2 == -1 || y2 == -1 || x2 == -1 || y2 == -1) {
			obj_thumb.SetActive (false);
		} else {
			obj_thumb.SetActive (true);
		}
		//得到游戏中显示的块
		GameObject sprite = obj_thumb.transform.Find ("propertySprite").gameObject;
		sprite.SetActive (true);
		
		SpriteRenderer spriterender = sprite.GetComponent<SpriteRenderer>();
		
		// Levels other than these four keep whatever sprite propertySprite already had.
		if (Guidedata.current_level == 5) {
			spriterender.sprite = property [0];		
		} else if (Guidedata.current_level == 12) {
			spriterender.sprite = property [1];		
		} else if (Guidedata.current_level == 18) {
			spriterender.sprite = property [2];		
		} else if (Guidedata.current_level == 25) {
			spriterender.sprite = property [3];		
		}
		
		if (obj_thumb.activeSelf) {
			Vector3 startPosition;
			Vector3 endPosition;
			Board current_board;
			Board next_board;
			current_board = gm.board [x1, y1];
			next_board = gm.board [x2, y2];
			
			startPosition = current_board.position;
			endPosition = next_board.position;
			GameObject bg;
			// For these four levels, the thumb starts from a fixed point and ends on the first
			// cell, and the second cell is not used. Each of them also turns on its own background
			// child. Other levels tween between the two cells.
			if (Guidedata.current_level == 5) {
				startPosition = new Vector3 (-4.94f, -20.2f, 0);
				endPosition = current_board.position;
				bg = obj_bg.transform.Find ("bg_one").gameObject;
				bg.SetActive (true);
			} else if (Guidedata.current_level == 12) {
				startPosition = new Vector3 (0.65f, -20.2f, 0);
				endPosition = current_board.position;
				bg = obj_bg.transform.Find ("bg_nine").gameObject;
				bg.SetActive (true);
			} else if (Guidedata.current_level == 18) {
				startPosition = new Vector3 (6.52f, -20.2f, 0);
				endPosition = current_board.position;
				bg = obj_bg.transform.Find ("bg_h").gameObject;
				bg.SetActive (true);
			} else if (Guidedata.current_level == 25) {
				startPosition = new Vector3 (12.13f, -20.2f, 0);
				endPosition = current_board.position;
				bg = obj_bg.transform.Find ("bg_v").gameObject;
				bg.SetActive (true);
			}
			
			// 不断弹出拇指box
			TweenPosition tweenPositionScript = obj_thumb.GetComponent<TweenPosition> ();
			tweenPositionScript.from = new Vector3 (startPosition.x, startPosition.y, 0);
			tweenPositionScript.to = new Vector3 (endPosition.x, endPosition.y, 0);
			tweenPositionScript.duration = 1.5f;
			tweenPositionScript.ResetToBeginning ();
			tweenPositionScript.Play ();
			
		}
		
		UILabel label = obj_label.GetComponent<UILabel>();
		label.GetComponent<Localize>().SetTerm (GuideTypeData.guidegamelnewplay_label [current_level, Guidedata.current_guide_level, 0]);
	}

	/// <summary>
	/// Because it checks only once a second, a flag set by ShowNextGuide or guideWaitTime takes
	/// effect up to a second later. Within one tick, the step change is handled before the wait
	/// request.
	/// </summary>
	IEnumerator GuideUpdate(){
		while (true) {
			yield return new WaitForSeconds (1);

			if (!Guidedata.guide_state)
				continue;
			if (Guidedata.current_level>=50)
			{
				continue;
			}
			//是否改变引导状态
			if(Guidedata.guide_change_nextstate)
			{
				//如果当前关卡不超过已完成的引导级别则直接关闭
				if(Guidedata.current_level <= Guidedata.guide_and_level){
					Guidedata.guide_state = false;
					initData();
					continue;
				}
				// Set true while steps are shown; guideWaitTime sets it false when the last step
				// ends.
				gm.isCheckingPossibleMoves = true;
				// Clearing the flag before showing the step makes each request show it only once.
				Guidedata.guide_change_nextstate =  false;
				ChangeGuideState(type);
			}

			//是否等待
			if(Guidedata.guide_state_wait){
				// guide_state_waiting stays true while guideWaitTime runs. guideWaitTime clears it
				// only if another step follows.
				Guidedata.guide_state_wait = false;
				StartCoroutine(guideWaitTime());
				Guidedata.guide_state_waiting = true;
			}


		}
	}


	/// <summary>
	/// Hides the step, waits two seconds and advances current_guide_level. For example, with
	/// guidegamelnewplay_num of 3 for the level, finishing step 2 makes the level 3, which ends the
	/// guide. Otherwise it requests the next step through guide_change_nextstate.
	/// </summary>
	IEnumerator guideWaitTime(){
		HideAllSprite ();//关闭所有提示

		yield return new WaitForSeconds (2);
		Guidedata.current_guide_level++;

		if(Guidedata.current_guide_level >= GuideTypeData.guidegamelnewplay_num[Guidedata.current_level])
		{
			Guidedata.guide_state = false;
			gm.isCheckingPossibleMoves = false;

			//记录是时候提示过
			if(Guidedata.current_level > Guidedata.guide_and_level){
				Singleton<GameDataManager>.Instance.ChangeGuideLevelgameL(Guidedata.current_level);
			 }

		}else{
			Guidedata.guide_state_waiting = false;
			Guidedata.guide_change_nextstate = true;
		}
	}

	/// <summary>
	/// Resets every cell to sort order 0 and turns off each overlay, callout, background child and
	/// propertySprite that the two show methods can turn on. Anything new a step activates needs a
	/// matching line here, or it stays visible into the next step.
	/// </summary>
	void HideAllSprite()
	{
		resetBoardSortLayer(0);
		
		obj_bg.SetActive(false);
		obj_topbg.SetActive (false);
		obj_thumb.SetActive (false);
		obj_showlabelSprite.SetActive(false);
		obj_nextbutton.SetActive(false);
		
		GameObject bg = obj_bg.transform.Find ("bg_mormal").gameObject;
		bg.SetActive (false);
		GameObject bgtop = obj_topbg.transform.Find ("bg_mormal").gameObject;
		bgtop.SetActive (false);
		
		GameObject bgone = obj_bg.transform.Find ("bg_one").gameObject;
		bgone.SetActive (false);
		GameObject bgnine = obj_bg.transform.Find ("bg_nine").gameObject;
		bgnine.SetActive (false);
		GameObject bgh = obj_bg.transform.Find ("bg_h").gameObject;
		bgh.SetActive (false);
		GameObject bgv = obj_bg.transform.Find ("bg_v").gameObject;
		bgv.SetActive (false);
		GameObject bgtop8_0 = obj_topbg.transform.Find ("bg_8_0").gameObject;
		bgtop8_0.SetActive (false);
		GameObject bgtop8_1 = obj_topbg.transform.Find ("bg_8_1").gameObject;
		bgtop8_1.SetActive (false);
		
		obj_showlabelSprite_10_3.SetActive(false);
		obj_label_10_3.SetActive(false);
		
		obj_showlabelSprite_15_1.SetActive(false);
		obj_label_15_1.SetActive(false);


		GameObject sprite = obj_thumb.transform.Find ("propertySprite").gameObject;
		sprite.SetActive (false);

	}
	/// <summary>
	/// order 0 resets every cell on the board; any other value raises only the cells listed for the
	/// current step, plus special cases.
	/// </summary>
	void resetBoardSortLayer(int order)
	{
		//0 reset 2 switch
		if (order == 0) {
			// Every cell is visited. Its piece's tk2dSprite and its default, back and front panel
			// renderers are set, and null parts are skipped.
			for(int i=0;i<gm.boardWidth;i++)
			{
				for(int j=0;j<gm.boardHeight;j++)
				{
					Board current_board = gm.board[i,j];
					if(current_board!=null&&current_board.piece!=null&&current_board.piece.thisPiece!=null)
					{
						tk2dSprite spriteRender=current_board.piece.thisPiece.gameObject.GetComponent<tk2dSprite>();
						if(spriteRender)
						{
							spriteRender.SortingOrder = order;
						}
					}
					
					//画板
					if(current_board!=null&&current_board.panel!=null&&current_board.panel.defaultPanel!=null)
					{
						SpriteRenderer spriteRender=current_board.panel.defaultPanel.gameObject.GetComponent<SpriteRenderer>();
						if(spriteRender)
						{
							spriteRender.sortingOrder = order;
						}
					}
					if(current_board!=null&&current_board.panel!=null&&current_board.panel.backPanel!=null)
					{
						SpriteRenderer spriteRender=current_board.panel.backPanel.gameObject.GetComponent<SpriteRenderer>();
						if(spriteRender)
						{
							spriteRender.sortingOrder = order;
						}
					}
					if(current_board!=null&&current_board.panel!=null&&current_board.panel.frontPanel!=null)
					{
						SpriteRenderer spriteRender=current_board.panel.frontPanel.gameObject.GetComponent<SpriteRenderer>();
						if(spriteRender)
						{
							spriteRender.sortingOrder = order;
						}
					}
				}
			}
		} else {
			//设置引导用到的块
			for(int k=0;k<10;k++)
			{
				// Each step lists up to 10 cells, and the first -1 ends the list; two cells
				// followed by -1 lift only those two.
				int x1 = GuideTypeData.guidegamelnewplay_point[current_level, Guidedata.current_guide_level, k, 0];
				int y1 = GuideTypeData.guidegamelnewplay_point[current_level, Guidedata.current_guide_level, k, 1];
				if(x1 == -1 || y1 == -1)
					break;
				
				Board current_board = gm.board[x1,y1];
				if(current_board!=null&&current_board.piece!=null&&current_board.piece.thisPiece!=null)
				{
					tk2dSprite spriteRender=current_board.piece.thisPiece.gameObject.GetComponent<tk2dSprite>();
					if(spriteRender)
					{
						spriteRender.SortingOrder = order;
					}
				}
				//画板
				if(current_board!=null&&current_board.panel!=null&&current_board.panel.defaultPanel!=null)
				{
					SpriteRenderer spriteRender=current_board.panel.defaultPanel.gameObject.GetComponent<SpriteRenderer>();
					if(spriteRender)
					{
						spriteRender.sortingOrder = order;
					}
				}
				if(current_board!=null&&current_board.panel!=null&&current_board.panel.backPanel!=null)
				{
					SpriteRenderer spriteRender=current_board.panel.backPanel.gameObject.GetComponent<SpriteRenderer>();
					if(spriteRender)
					{
						spriteRender.sortingOrder = order;
					}
				}
				if(current_board!=null&&current_board.panel!=null&&current_board.panel.frontPanel!=null)
				{
					SpriteRenderer spriteRender=current_board.panel.frontPanel.gameObject.GetComponent<SpriteRenderer>();
					if(spriteRender)
					{
						spriteRender.sortingOrder = order;
					}
				}
				
			}
			
			//7关引导交换时的box
			if (Guidedata.current_level == 6) {
				// Level index 6, step 1 also lifts every piece that matches the piece at cell
				// (5,5) in both slotNum and pd. A non-matching piece skips its cell's panels too.
				// A cell with no piece still has its panels lifted.
				if (Guidedata.current_guide_level == 1) {
					
					Board current_board2 = gm.board [5, 5];
					for (int i = 0; i < gm.boardWidth; i++) {
						for (int j = 0; j < gm.boardHeight; j++) {
							Board current_board = gm.board [i, j];
							if (current_board != null && current_board.piece != null && current_board.piece.thisPiece != null) {
								if(current_board2.piece.slotNum != current_board.piece.slotNum || current_board2.piece.pd != current_board.piece.pd)
									continue;
								tk2dSprite spriteRender = current_board.piece.thisPiece.gameObject.GetComponent<tk2dSprite>();
								if (spriteRender) {
									spriteRender.SortingOrder = order;
								}
							}
							
							//画板
							if (current_board != null && current_board.panel != null && current_board.panel.defaultPanel != null) {
								SpriteRenderer spriteRender = current_board.panel.defaultPanel.gameObject.GetComponent<SpriteRenderer>();
								if (spriteRender) {
									spriteRender.sortingOrder = order;
								}
							}
							if (current_board != null && current_board.panel != null && current_board.panel.backPanel != null) {
								SpriteRenderer spriteRender = current_board.panel.backPanel.gameObject.GetComponent<SpriteRenderer>();
								if (spriteRender) {
									spriteRender.sortingOrder = order;
								}
							}
							if (current_board != null && current_board.panel != null && current_board.panel.frontPanel != null) {
								SpriteRenderer spriteRender = current_board.panel.frontPanel.gameObject.GetComponent<SpriteRenderer>();
								if (spriteRender) {
									spriteRender.sortingOrder = order;
								}
							}
						}
					}
				}
			}
			
			//第27关第一步 上方5行游戏块
			if(Guidedata.current_level == 26) {
				// Lifts row indices 0 to 4 across every column, together with their panels.
				if (Guidedata.current_guide_level == 0) {
					for(int i=0;i<gm.boardWidth;i++)
					{
						for(int j=0;j<5;j++)
						{
							Board current_board = gm.board[i,j];
							if(current_board!=null&&current_board.piece!=null&&current_board.piece.thisPiece!=null)
							{
								tk2dSprite spriteRender=current_board.piece.thisPiece.gameObject.GetComponent<tk2dSprite>();
								if(spriteRender)
								{
									spriteRender.SortingOrder = order;
								}
							}
							//画板
							if(current_board!=null&&current_board.panel!=null&&current_board.panel.defaultPanel!=null)
							{
								SpriteRenderer spriteRender=current_board.panel.defaultPanel.gameObject.GetComponent<SpriteRenderer>();
								if(spriteRender)
								{
									spriteRender.sortingOrder = order;
								}
							}
							if(current_board!=null&&current_board.panel!=null&&current_board.panel.backPanel!=null)
							{
								SpriteRenderer spriteRender=current_board.panel.backPanel.gameObject.GetComponent<SpriteRenderer>();
								if(spriteRender)
								{
									spriteRender.sortingOrder = order;
								}
							}
							if(current_board!=null&&current_board.panel!=null&&current_board.panel.frontPanel!=null)
							{
								SpriteRenderer spriteRender=current_board.panel.frontPanel.gameObject.GetComponent<SpriteRenderer>();
								if(spriteRender)
								{
									spriteRender.sortingOrder = order;
								}
							}
						}
					}
				}
			}
		}

	}

	//如果点击了下一个小步骤，则触发
	public void ShowNextGuide()
	{
		// Only sets the flag; the next GuideUpdate tick starts guideWaitTime.
		Guidedata.guide_state_wait = true;
	}

}
