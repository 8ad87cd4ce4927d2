/*
 * Shows a count as an NGUI slider with a text label.
 */
using UnityEngine;

public class BloodBar1 : MonoBehaviour {
	
	public float bloodValue;
	public float positionX;
	public float positionY;
	public string current_count="99";
	public string total_count="99";
	private float tmpValue;

	public UILabel blood_label;
	
	public string bloodText="99/99";
	
	//默认分辨率
	private float m_fScreenWidth = 480;
	private float m_fScreenHeight = 800;

	public UISlider silder;

	private float m_fScaleWidth ;
	private float m_fScaleHeight;

	void Start () {
		silder = this.gameObject.GetComponent<UISlider >();
		silder.value = 1;
	}

	/// <summary>
	/// Call this after setting current_count and total_count. Both are parsed as floats, so "30"
	/// over "60" sets the slider to 0.5, and text that is not a number throws.
	/// </summary>
	public void setBoolBarStatus(){
		bloodText = current_count + "/" + total_count;
		blood_label.text = bloodText;
		float bv = (float.Parse(current_count)/float.Parse(total_count));
		silder.value = bv;
		
	}
}
