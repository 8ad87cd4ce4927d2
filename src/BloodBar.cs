/*
 * Draws an immediate-mode GUI bar with a count label at a fixed screen position on every OnGUI
 * pass. The scrollbar thumb size is bloodValue on a range of 0 to 1. The labels show
 * current_count, a slash and total_count at offsets of 15, 25 and 35 pixels.
 */
using UnityEngine;

public class BloodBar : MonoBehaviour {
	
	public GUISkin theSkin;
	public float bloodValue;
	public float positionX;
	public float positionY;
	public string current_count="99";
	public string total_count="99";
	private float tmpValue;
	
	
	
	//默认分辨率
	private float m_fScreenWidth = 480;
	private float m_fScreenHeight = 800;
	
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	void Start () {
		//取得根据视频窗口求出的缩放比例
		m_fScaleWidth = (float)Screen.width  / m_fScreenWidth;
		m_fScaleHeight = (float)Screen.height / m_fScreenHeight;
		tmpValue = bloodValue;
	}
	
	void OnGUI () 
	{
		GUI.skin = theSkin;
		if(bloodValue > 1)
		{
			tmpValue = 1;
		}
		if(bloodValue < 0)
		{
			tmpValue = 0;
		}
		GUI.HorizontalScrollbar (new Rect(positionX,positionY,80,13),0, bloodValue,0,1,GUI.skin.GetStyle("horizontalscrollbar"));
		GUI.Label(new Rect(positionX+15,positionY,30,15),current_count);
		GUI.Label(new Rect(positionX+25,positionY,30,15),"/");
		GUI.Label(new Rect(positionX+35,positionY,30,15), total_count);
		
	}
}
