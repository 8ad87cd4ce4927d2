/*
 * Runs the daily prize wheel. Start resets the daily flag on a new local date and shows either the
 * spin label or the coin label. Update turns the arrow by addSpeed degrees per frame while
 * isRotation is set. Once more than a second has passed since nowTime with isStop false, it jumps
 * the arrow to a random angle and starts slowing it. At zero speed, the final angle picks one of
 * eight 45-degree prizes, which is shown for three seconds.
 */
using UnityEngine;
using System.Collections;

public class LuckySpin : MonoBehaviour {

	/// <summary>
	/// Holds the current arrow angle in degrees.
	/// </summary>
	private float arrowAngle;
	public Transform ArrowIcon;
	/// <summary>
	/// These statics are public so other code can set them; nothing in this class sets isRotation
	/// to true or isStop to false.
	/// </summary>
	public static float addSpeed;
	public static float nowTime;
	public static bool isStop=true;
	public static bool isRotation;
	private bool isResult;
	private float startAngle;
	public GameObject LuckySprite;
	public GameObject shieldLayer;
	public Sprite[] Lucky;
	public static  float SaveAnge;
	public  ParticleSystem particleLucky;
	public GameObject guangquan;
	public GameObject spinCoin;
	public UILabel spinLabel;
	
	public AudioPlayer ap;
	
	private int num;
	// Use this for initialization
	void Start () {
		arrowAngle=ArrowIcon.localEulerAngles.z;
		addSpeed=30f;
		UILabel lbl=spinCoin.GetComponent<UILabel>();

		if (!(PlayerPrefs.GetString("LuckyDay").Equals(System.DateTime.Now.ToLongDateString())))
		{
			PlayerPrefs.SetString("LuckyDay",System.DateTime.Now.ToLongDateString());
			PlayerPrefs.SetInt("DayIsLucky",0);
		}	

		if (PlayerPrefs.GetInt("DayIsLucky")==0) 
		{
			spinLabel.gameObject.SetActive(true);
			spinCoin.gameObject.SetActive(false);
		}else 
		{
			spinLabel.gameObject.SetActive(false);
			spinCoin.gameObject.SetActive(true);
			spinCoin.transform.Find("num").GetComponent<UILabel>().text="x"+1000*PlayerPrefs.GetInt("DayIsLucky");				
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time-nowTime>1.0f&&!isStop) {
			isStop=true;
			isResult=false;
			// The int overload gives a whole-degree angle from -180 to 179.
			SaveAnge=Random.Range(-180,180);
			
			arrowAngle=SaveAnge;
			ArrowIcon.localEulerAngles=new Vector3(0,0,-arrowAngle);
			startAngle=arrowAngle;
			
		}
		if (isRotation) {
			ArrowIcon.localEulerAngles=new Vector3(0,0,-arrowAngle);
			arrowAngle=arrowAngle+addSpeed;
			guangquan.gameObject.SetActive(true);
		}
		if (isStop) {			
			// Starting from 30, the speed drops by one after each stretch of more than 30 degrees,
			// so the arrow travels over 900 degrees before the speed reaches 0.
			if (arrowAngle-startAngle>30) {
				addSpeed--;
				startAngle=arrowAngle;
			}
			if (addSpeed==0&&!isResult) {
				ResultLastTurtable();
				isResult=true;
				isRotation=false;
			}
		}
	}
	private void ResultLastTurtable() {
		// Unity reports z from 0 to 360, and values from 180 up are shifted down, so 300 becomes
		// -60, which falls in [-90,-45) and pays 1000 coins.
		float Lastz=ArrowIcon.localEulerAngles.z;
		
		if (Lastz>=180){
			Lastz=Lastz-360;
		}
		
		GivePrizeForAngle(Lastz);
		
	}
	
	private int GivePrizeForAngle(float angle){
		
		string AddScore="x1";
		if (angle>=0&&angle<45) {
			num=1;
			Singleton<GameDataManager>.Instance.addConin_Count(500);
			AddScore="x500";
		} else if (angle>=45&&angle<90) {
			num=8;
			Singleton<GameDataManager>.Instance.addPropertyNumRef(1);
		} else if (angle>=90&&angle<135) {
			num=7;
			Singleton<GameDataManager>.Instance.addPropertyNumOne(1);
		} else if (angle>=135&&angle<180) {
			num=6;
			Singleton<GameDataManager>.Instance.addPropertyNumV(1);
		} else if (angle>=-180&&angle<-135) {
			num=5;			
			Singleton<GameDataManager>.Instance.addPropertyNumH(1);
		}else if (angle>=-135&&angle<-90) {
			num=4;
			Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
			Singleton<GameDataManager>.Instance.addPropertyNumH(1);
			Singleton<GameDataManager>.Instance.addPropertyNumOne(1);
		} else if (angle>=-90&&angle<-45) {
			num=3;
			Singleton<GameDataManager>.Instance.addConin_Count(1000);
			AddScore="x1000";
		} else if (angle>=-45&&angle<0) {
			num=2;
			Singleton<GameDataManager>.Instance.addPropertyNumNine(1);
		}
		guangquan.gameObject.SetActive(false);

		shieldLayer.gameObject.SetActive(true);
		ap.Lucky_get.play_withoutGM(ap);
		
		// num selects the sprite, so Lucky needs at least eight entries ordered by these prize
		// numbers.
		LuckySprite.transform.Find("Sprite").GetComponent<UISprite>().spriteName=Lucky[num-1].name;
		LuckySprite.transform.Find("Label").GetComponent<UILabel>().text=AddScore;
		
		LuckySprite.gameObject.SetActive(true);
		iTween.ScaleTo(LuckySprite.gameObject, iTween.Hash("scale", new Vector3(2.5f,2.5f,2.5f), "time", 3.0f));
		particleLucky.gameObject.SetActive(true);
		
		
		
		spinLabel.gameObject.SetActive(false);
		spinCoin.gameObject.SetActive(true);
		// DayIsLucky is read from PlayerPrefs; this class only ever writes 0 to it.
		spinCoin.transform.Find("num").GetComponent<UILabel>().text="x"+1000*PlayerPrefs.GetInt("DayIsLucky");
		
		StartCoroutine("HidePanel");
		return num;
	}

	private IEnumerator HidePanel()
	{
		// Three seconds matches the iTween scale-up time.
		yield return new WaitForSeconds(3.0f);
		
		LuckySprite.gameObject.SetActive(false);
		
		particleLucky.gameObject.SetActive(false);
		shieldLayer.gameObject.SetActive(false);
		

	}
}
