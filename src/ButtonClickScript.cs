/*
 * Scrolls the level-map camera along the z axis. Start loads the saved level from the GDE data and
 * places the camera over the next level, at the same offset it has from level "1". Update then
 * moves the camera with vertical drags that start outside the NGUI UI, keeping z between
 * startTransform and endTransform.
 */
using UnityEngine;
using GameDataEditor;


public class ButtonClickScript : MonoBehaviour{
	private  Vector3 target = new Vector3();
	private  Vector3 down=new Vector3();
	private float lastDragDelta;
	
	
	public Transform startTransform;  
	public Transform endTransform;  
	
	//地图控制部分
	private GameDataEditor.GDEglobal_dataData data;
	
	private int current_level;
	private GameObject current_level_go;
	
	private Transform CarmerPos;
	private Vector3 Current_Level_v3;
	
	private float carmertolevetsub;
	
	private Camera camera;
	private int layerMask = 1 << 8; 
	
	
	void Start () {
		camera =this.GetComponent<Camera>();
		if(!GameDataEditor.GDEDataManager.Init("12Animal_data"))
		{
			Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
			//Return out of our code. You may want to further setup your game to accommodate failed data loading.
			return;
		}
		
		if(!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(GameDataEditor.GDEItemKeys.global_data_global_item, out data))
		{
			Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
			//Return out of our code. You may want to further setup your game to accommodate failed data loading.
			return;
		}
		
		this.CarmerPos = this.gameObject.transform;
		
		this.current_level = data.level_num;
		
		// The z gap between the camera and level "1" is reused so that every level is framed the
		// same way.
		carmertolevetsub =  this.CarmerPos.position.z - GameObject.Find("1").transform.position.z;
		
		
		this.current_level_go = GameObject.Find((this.current_level+1).ToString()).gameObject;
		
		this.Current_Level_v3 = this.CarmerPos.position;
		// The next level is found by its GameObject name, level_num plus one, and the camera is
		// placed 30 units further along z, clamped to the map range.
		this.Current_Level_v3.z =Mathf.Clamp(this.current_level_go.transform.position.z+carmertolevetsub  +30,startTransform.position.z,endTransform.position.z);
		
		this.CarmerPos.position = this.Current_Level_v3;
		
	}
	
	public static bool IsMouseOverUI(){
		Vector3 pos = Input.mousePosition;// 判断鼠标是否在NGUI的UI上  
		GameObject go = UICamera.Raycast (pos) ? UICamera.lastHit.collider.gameObject : null;      
		if (go != null) {     
			
			return true;        
		}           
		return false;
		
	}
	
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton(0) && !IsMouseOverUI())
		{
			
			if(Input.GetMouseButtonDown(0)){
				down = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,camera.nearClipPlane));
			}
			if (Input.GetMouseButton(0))
			{
				
				Vector3 v3 = transform.position; 
				
				target = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,camera.nearClipPlane));
				
				float dragDelta = (target.y-down.y);
				
				// Each world unit of vertical drag, measured at the near clip plane, moves the
				// camera 3500 units along z.
				v3.z +=dragDelta*3500 ;
				
				
				if(dragDelta==lastDragDelta){return;}
				v3 = new Vector3(v3.x,v3.y, Mathf.Clamp(v3.z,startTransform.position.z,endTransform.position.z));  
				
				
				transform.position = v3;
				
				lastDragDelta=dragDelta;
				
				
				// Moving down forward by the applied delta means the next frame adds only the new
				// drag, not the whole drag since the press.
				down.y+=dragDelta;
			}
		}
		
	}
}
