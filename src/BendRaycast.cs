/*
 * Turns a tap released on a curved level map into a level choice or an ad offer. Update ignores
 * taps over NGUI and casts the pick ray through BentRayCast, which follows the bent world by
 * removing the curve offset one segment at a time, then acts on the tag of the object it hits. A
 * level tag stores that level, then does one of three things: shows the heart panel when no hearts
 * are left, ignores the tap if the level is locked, or opens the play panel, which may be followed
 * by free-pet and pet-ad panels.
 */
using UnityEngine;
using System.Collections;

public class BendRaycast : MonoBehaviour {

	public Vector3 offset;
	public AudioPlayer ap;
	public float distance = 100;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Splits the first 500 units of the ray into ten 50-unit segments and maps both ends of each
	/// segment through GetInverseCurvedPosition. It then raycasts along the straight line between
	/// them, and the first segment that hits gives the result; if none hits, hitInfo is left at its
	/// default.
	/// </summary>
	public bool BentRayCast(Ray r,out RaycastHit hitInfo) 
	{
		int steps = 10;
		float raylength = 50f;
		float polylength;
		Vector3 p0, p1;
		
		Vector3 dir;
		Ray polyRay = new Ray();
		
		for(int i=0 ; i < steps ; i++)
		{
			p0 = GetInverseCurvedPosition(r.origin + i*(r.direction * raylength));
			p1 = GetInverseCurvedPosition(r.origin + (i+1)*(r.direction * raylength));
			
			dir = p1-p0;
			
			// also store the length, so that the RayCast doesn't need to do 
			// the sqrt again internally.
			polylength = dir.magnitude; 
			
			polyRay.origin = p0;
			polyRay.direction = dir/polylength;
			
			if (Physics.Raycast( polyRay, out hitInfo , polylength))
			{
				return true;
			}
		}
		
		hitInfo = new RaycastHit();
		return false;
	}
	public Vector3 GetInverseCurvedPosition(Vector3 position)
	{
		position =Camera.main.worldToCameraMatrix.MultiplyPoint(position);
		// The offset is subtracted in camera space, scaled by (z/distance)². A point whose depth
		// equals distance moves by the whole offset, and a point at half that depth moves by a
		// quarter of it.
		float z = position.z / distance;
		return Camera.main.cameraToWorldMatrix.MultiplyPoint(position - offset * z * z);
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
		if (Input.GetMouseButtonUp(0) && !IsMouseOverUI()) {
			RaycastHit hitInfo;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(BentRayCast(ray,out hitInfo)){
				
				Debug.DrawLine(ray.origin, hitInfo.point, Color.yellow);
				GameObject go = hitInfo.collider.gameObject;
				
				
				
				
				if(go.tag=="LevelTag") {
					
					if(GameData.Sound_state){
						ap.button_click.play_withoutGM(ap);
					}
					GoogleAnalytics.Client.SendScreenHit ("Miro/Level/"+go.transform.parent.name);
					Commondata.isGotoPlayPanel = true;
					Singleton<GameDataManager>.Instance.setLevelNumber (int.Parse (go.transform.parent.name));
					
					// With no hearts left, the shield layer and heart panel are shown and nothing
					// else happens.
					if (Singleton<GameDataManager>.Instance.getHeartNum()<=0) {
						GameObject uiRoot=GameObject.Find("UI Root");
						GameObject PanelHeart = uiRoot.transform.FindChild("PanelHeart").gameObject;
						GameObject ShieldPanel= uiRoot.transform.FindChild("ShieldPanel").gameObject;
						GameObject ShieldLayer= ShieldPanel.transform.FindChild("ShieldLayer").gameObject;
						ShieldLayer.SetActive(true);
						PanelHeart.SetActive(true);
						return;
					}
					
					
					// Levels beyond the current level number count as locked and are ignored,
					// although the level number has already been stored above.
					if( int.Parse (go.transform.parent.name) > Singleton<GameDataManager>.Instance.getCurrentLevelNum ()){
						return;
					}
					
					GameObject uiRoot1=GameObject.Find("UI Root");
					GameObject panelPlay=uiRoot1.transform.FindChild("PanelPlay").gameObject ;
					PanelPlay script = (PanelPlay)panelPlay.GetComponent("PanelPlay"); 
					script.setPanelLevelNum();
					script.PlayMoveIn();
					
					// The FreePet1 and FreePet2 keys make sure each free-pet panel, for level 6
					// and level 24, appears only once.
					if( int.Parse (go.transform.parent.name) ==6 && PlayerPrefs.GetInt("FreePet1",0)==0)
					{
						GameObject uiRoot=GameObject.Find("UI Root");
						GameObject PanelPet = uiRoot.transform.FindChild("PanelFreePet").gameObject;	
						PanelPet.SetActive(true);
						PlayerPrefs.SetInt("FreePet1",1);
						
					}
					
					if( int.Parse (go.transform.parent.name) ==24 && PlayerPrefs.GetInt("FreePet2",0)==0)
					{
						GameObject uiRoot=GameObject.Find("UI Root");
						GameObject PanelPet = uiRoot.transform.FindChild("PanelFreePet2").gameObject;	
						PanelPet.SetActive(true);
						PlayerPrefs.SetInt("FreePet2",1);
						
					}
					
					// Range with int arguments never returns 3, so about one tap in three skips
					// the pet-ad check.
					int num = Random.Range (0,3);//产生出随机在[0,2]中产生一个整数
					if(num==1)
					{
						return;
					}
					// Only levels listed in PetAdsShowLevel open the pet-ad panel; showThis starts
					// its move-in animation half a second later.
					for( int j=0;j<GameData.PetAdsShowLevel.Count;j++)
					{
						if( Singleton<GameDataManager>.Instance.getLevelNumber()==GameData.PetAdsShowLevel[j])
						{
							GameObject uiRoot=GameObject.Find("UI Root");
							GameObject NPanelPetAds = uiRoot.transform.FindChild("PanelPetAds").gameObject;	
							if( NPanelPetAds!=null)
							{
								GameData.petAds=true;
								NPanelPetAds.SetActive(true);
								StartCoroutine("showThis",NPanelPetAds);
							}
							
							return;
						}
					}
					
					
				}else if(go.tag=="CoinBtn"){
					
					// The coin button shows the earn panel only when a video is already preloaded.
					if(AppLovin.IsPreloadedInterstitialVideo()){
						showPanelAds();
					}
				}
			}
		}
	}
	private IEnumerator showThis(GameObject p)
	{
		yield return new WaitForSeconds(0.5f);
		ap.panel_up.play_withoutGM (ap);
		p.GetComponent<Animation> ().Play("playMoveIn");
	}

	public void showPanelAds(){
		GameObject uiRoot=GameObject.Find("UI Root");
		GameObject panelAds  = uiRoot.transform.FindChild("PanelAds").gameObject;
		GameObject PanelEarnmoves= panelAds.transform.FindChild("PanelEarnmoves").gameObject;
		PanelEarnmoves.SetActive (true);
	}
	
	
}
