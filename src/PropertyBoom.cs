/*
 * Turns mouse input into booster use on the match board. A press that the bent raycast lands on
 * one of five named item buttons either arms that item, when its PropertyData count is above zero,
 * or buys one with coins. Dragging the armed sprite previews the item on cells within two units,
 * and release applies it at the first eligible cell. currnt_tag and middle_canmove carry the
 * chosen item from press to release.
 */
using UnityEngine;
/// <summary>
/// 道具炸弹.
/// </summary>
public class PropertyBoom : MonoBehaviour {

	private RaycastHit hitInfo;
	public Vector3 offset;
	public float distance = 1000;


	private PropertyControl p_control;

	public GameObject middle_sprites;
	/// <summary>
	/// Holds the item chosen on the last press: 1 refresh, 2 one, 3 nine, 4 h, 5 v. touch_move
	/// passes it to the preview and Property_Boom switches on it.
	/// </summary>
	private int currnt_tag;
	public Sprite[] property;

	private SpriteRenderer sp_rend;
	/// <summary>
	/// True only while a stocked item is armed; touch_move and touch_end return at once while it is
	/// false.
	/// </summary>
	private bool middle_canmove;

	private static GameManager gm
	{
		get { return JMFUtils.gm; }
	}

	// Use this for initialization
	void Start () {
		p_control=this.gameObject.GetComponent<PropertyControl>();
		sp_rend=middle_sprites.GetComponent<SpriteRenderer>();
		middle_canmove=false;
	}
	
	// Update is called once per frame
	void Update () {

		// On the press frame both GetMouseButtonDown and GetMouseButton are true, so touch_move
		// runs straight after touch_begin in that same frame.
		if(Input.GetMouseButtonDown(0))
		{
			touch_begin();
		}
	

		if(Input.GetMouseButton(0))
		{
			touch_move();
		}

	
		if (Input.GetMouseButtonUp (0)) {
			touch_end();
		}
	}

	void touch_begin(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (BentRayCast(ray, out hitInfo))
		{
			
			GameObject obj=hitInfo .collider.gameObject;
			if (Commondata.pause ) {
				return;
			}

			if(gm.gameState == GameState.GameActive && (obj.name == "property_ref"))
			{
				gm.DianjiTishikuang.SetActive(false);
				Commondata.PieceX=-1;
				Commondata.PieceY=-1;
				// Refresh takes effect on press through ReFresh. Property_Boom's case 1 is empty,
				// so releasing does nothing more for it.
				if(PropertyData.property_num_ref>0){
					currnt_tag=1;
					p_control.ReFresh();
					middle_canmove=true;
				}else{
					// With none in stock, the press only tries to buy one and leaves the item
					// unarmed; a later press is needed to use it.
					RefreshCanBuy();
					middle_canmove=false;
				}
				return;
			}
			
			if(gm.gameState == GameState.GameActive && (obj.name == "property_one"))
			{
				gm.DianjiTishikuang.SetActive(false);
				Commondata.PieceX=-1;
				Commondata.PieceY=-1;
				
				if(PropertyData.property_num_one>0){
					currnt_tag=2;
					sp_rend.sprite=property[0];
					middle_sprites.SetActive(true);
					//更新第一次
					p_control.CreatePropertyBootm(2);
					middle_canmove=true;
				}else{
					OneCanBuy();
					middle_canmove=false;
				}
				return;
			}
			if(gm.gameState == GameState.GameActive && (obj.name == "property_nine"))
			{
				gm.DianjiTishikuang.SetActive(false);
				Commondata.PieceX=-1;
				Commondata.PieceY=-1;
				
				if(PropertyData.property_num_nine>0){
					currnt_tag=3;
					sp_rend.sprite=property[1];
					middle_sprites.SetActive(true);
					//更新第一次
					p_control.CreatePropertyBootm(3);
					middle_canmove=true;
				}else{
					NineCanBuy();
					middle_canmove=false;
				}
				return;
			}
			if(gm.gameState == GameState.GameActive && (obj.name == "property_h"))
			{
				gm.DianjiTishikuang.SetActive(false);
				Commondata.PieceX=-1;
				Commondata.PieceY=-1;
				
				if(PropertyData.property_num_h>0){
					currnt_tag=4;
					sp_rend.sprite=property[2];
					middle_sprites.SetActive(true);
					//更新第一次
					p_control.CreatePropertyBootm(4);
					middle_canmove=true;
				}else{
					HorizontalCanBuy();
					middle_canmove=false;
				}
				return;
			}
			if(gm.gameState == GameState.GameActive && (obj.name == "property_v"))
			{
				gm.DianjiTishikuang.SetActive(false);
				Commondata.PieceX=-1;
				Commondata.PieceY=-1;
				
				if(PropertyData.property_num_v>0){
					currnt_tag=5;
					sp_rend.sprite=property[3];
					middle_sprites.SetActive(true);
					//更新第一次
					p_control.CreatePropertyBootm(5);
					middle_canmove=true;
				}else{
					VerticalCanBuy();
					middle_canmove=false;
				}
				return;
			}
			
		}
	}

	void touch_move(){

		//将界面坐标转换到世界坐标
		if(!middle_canmove){
			return;
		}
		if(!middle_sprites.activeSelf){
			return;
		}
		Vector3 temp=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		middle_sprites.transform.position=new Vector3(temp.x,temp.y,middle_sprites.transform.position.z);
		
		bool isPre=false;
		//当靠近某一个时生成相应道具
		for(int i=0;i<gm.boardWidth;i++){
			for(int j=0;j<gm.boardHeight;j++){
				//小于两个时，生成相应的
				if(IsDoubleRangeCloseEnough(gm.board[i,j].position,middle_sprites.transform.position)){
					if(gm.board[i,j].panel.pnd is BlockPanel){
						break;
					}
					p_control.ResetPropertyBootmPosition(currnt_tag,i,j);
					isPre=true;
				}
			}
		}
		//当没有靠近时，显示删除该道具的层
		if(!isPre){
			p_control.HideAllproperty();
		}
	}

	void touch_end(){

		if(!middle_canmove){
			return;
		}
		if(!middle_sprites.activeSelf){
			return;
		}

		// Previews are hidden before the scan, and middle_sprites is hidden after it whether or
		// not a cell took the drop.
		p_control.HideAllproperty();

		for(int i=0;i<gm.boardWidth;i++){
			for(int j=0;j<gm.boardHeight;j++){
				//小于两个时，生成相应的
				if(IsDoubleRangeCloseEnough(gm.board[i,j].position,middle_sprites.transform.position)){
					if(gm.board[i,j].panel.pnd is BlockPanel || gm.board[i,j].panel.pnd is EmptyPanel){
						break;
					}
					Property_Boom(i,j);
					// One drop fires once: the outer scan over the columns ends too.
					i=gm.boardWidth;
					break;
				}
			}
		}

		middle_sprites.SetActive(false);


	}

	/// <summary>
	/// During a guide, the drop counts only on the cell that guidegamelnewplay_exchangepoint gives
	/// for the current level and guide step, and never while guide_state_waiting is set. An
	/// accepted drop sets guide_state_wait. Horizontal gets row j and vertical gets column i.
	/// </summary>
	void Property_Boom(int i,int j){
		
		if (Guidedata.guide_state) {

			if(Guidedata.guide_state_waiting){
				return;
			}
			int exchange_x=GuideTypeData.guidegamelnewplay_exchangepoint[Guidedata.current_level,Guidedata.current_guide_level,0,0];
			int exchange_y=GuideTypeData.guidegamelnewplay_exchangepoint[Guidedata.current_level,Guidedata.current_guide_level,0,1];
			if(i!=exchange_x || j!=exchange_y){
				return;
			}
			Guidedata.guide_state_wait=true;
			

		} 
		switch (currnt_tag) {
		case 1:
			break;
		case 2:
			p_control.BoomOne(i,j);
			break;
		case 3:
			p_control.BoomNine(i,j);
			break;
		case 4:
			p_control.BoomHorizontal(j);
			break;
		case 5:
			p_control.BoomVertical(i);
			break;
		}
	}



	 /// <summary>
	 /// Compares the squared x, y distance with 2 squared, ignoring z and avoiding a square root:
	 /// offsets of 1.5 and 1.2 give 3.69, in range, while 1.5 and 1.5 give 4.5, out of range.
	 /// </summary>
	 bool IsDoubleRangeCloseEnough(Vector3 pos1,Vector3 pos2) {
		float disX = pos1.x - pos2.x;
		float disY = pos1.y - pos2.y;
		return disX * disX + disY * disY <= 2*2;
	}
	/// <summary>
	/// Walks the ray in ten 50-unit steps and bends each step's endpoints through
	/// GetInverseCurvedPosition. It casts a straight ray along each bent segment, and the first hit
	/// wins. With no hit, hitInfo is a default RaycastHit and the result is false.
	/// </summary>
	public bool BentRayCast(Ray r, out RaycastHit hitInfo)
	{
		int steps = 10;
		float stepLength = 50;
		
		RaycastHit hit;
		Ray cr = new Ray();
		for (int i = 0; i < steps; i++)
		{
			Vector3 p1 = GetInverseCurvedPosition(r.origin + i * (r.direction * stepLength));
			Vector3 p2 = GetInverseCurvedPosition(r.origin + (i + 1) * (r.direction * stepLength));
			
			Vector3 diff = p2 - p1;
			float diffLength = diff.magnitude;
			
			cr.origin = p1;
			cr.direction = diff / diffLength;
			
			if (Physics.Raycast(cr, out hit, diffLength))
			{
				hitInfo = hit;
				
				return true;
			}
		}
		
		hitInfo = new RaycastHit();
		return false;
	}
	public Vector3 GetInverseCurvedPosition(Vector3 position)
	{
		// In camera space the point is moved by offset times the square of z over distance, then
		// mapped back to world space. With distance 1000 and z of -500, the factor is 0.25.
		position = Camera.main.worldToCameraMatrix.MultiplyPoint(position);
		float distPercant = position.z / distance;
		return Camera.main.cameraToWorldMatrix.MultiplyPoint(position - offset * distPercant * distPercant);
	}
	
	/// <summary>
	/// Each buy method checks coin_count against the item price, deducts it, refreshes the coin
	/// label, adds one item and updates its button. With too few coins nothing happens.
	/// </summary>
	void RefreshCanBuy(){
		
		if(Commondata.coin_count>=1000){
			Singleton<GameDataManager>.Instance.addConin_Count(-1000);
			gm.gum.changeCoinNumLabel();
			Singleton<GameDataManager>.Instance.addPropertyNumRef(1);
			p_control.gum.changePropertystatus(1);
		}else{
			//没金币
		}
		
	}
	
	void OneCanBuy(){
		
		if(Commondata.coin_count>=750){
			Singleton<GameDataManager>.Instance.addConin_Count(-750);
			gm.gum.changeCoinNumLabel();
			Singleton<GameDataManager>.Instance.addPropertyNumOne(1);
			p_control.gum.changePropertystatus(2);
		}else{
			//没金币
		}
		
	}
	
	void NineCanBuy(){
		
		if(Commondata.coin_count>=1000){
			Singleton<GameDataManager>.Instance.addConin_Count(-1000);
			gm.gum.changeCoinNumLabel();
			
			Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
			p_control.gum.changePropertystatus(3);
		}else{
			//没金币
		}
	}

	void HorizontalCanBuy(){
		if(Commondata.coin_count>=1500){
			Singleton<GameDataManager>.Instance.addConin_Count(-1500);
			gm.gum.changeCoinNumLabel();
			
			Singleton<GameDataManager>.Instance.addPropertyNumH(1);
			p_control.gum.changePropertystatus(4);
		}else{
			//没金币
		}
	}
	
	void VerticalCanBuy(){
		if(Commondata.coin_count>=2500){
			Singleton<GameDataManager>.Instance.addConin_Count(-2500);
			gm.gum.changeCoinNumLabel();
			
			Singleton<GameDataManager>.Instance.addPropertyNumV(1);
			p_control.gum.changePropertystatus(5);
		}else{
			//没金币
		}
	}
}
