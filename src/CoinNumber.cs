/*
 * Shows the shared coin count on the attached UILabel. It re-renders at most every sixth frame,
 * and only when the count differs from the last one formatted. getCoinNumberFont groups the digits
 * by thousands with commas and zero-pads the inner groups.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinNumber : MonoBehaviour {

	private int oldCoinNum;
	
	void Update () {
		if (Time.frameCount % 6==0){

			if (oldCoinNum != Commondata.coin_count){
				gameObject.GetComponent<UILabel>().text= getCoinNumberFont();
			}
		}
	}

	public string getCoinNumberFont()
	{
		int num = Commondata.coin_count;
		// Storing the value here is what Update compares against before rewriting the label.
		this.oldCoinNum = num;
		if ((num / 1000) == 0)
		{
			return num.ToString();
		}
		if ((num / 1000000) == 0)
		{
			int lowGroup=num % 1000;
			string lowText;
			if (lowGroup<10)
			{
				lowText="00"+lowGroup;
			}
			else if (lowGroup<100)
			{
				lowText = "0"+lowGroup;
			}
			else 
			{
				lowText=lowGroup.ToString();
			}
			return (num / 1000) + "," + lowText;
		}
		// 1234567 splits into 234 and 567, giving "1,234,567"; counts of a billion or more keep
		// their extra digits in the first group.
		int middleGroup =( num % 1000000) / 1000;
		string middleText;
		if (middleGroup<10)
		{
			middleText="00"+middleGroup;
		}
		else if (middleGroup<100)
		{
			middleText="0"+middleGroup;
		}
		else 
		{
			middleText = middleGroup.ToString();
		}

		int lastGroup = (num % 1000000) % 1000;
		string lastText;
		if (lastGroup<10)
		{
			lastText="00"+lastGroup;
		}
		else if (lastGroup<100)
		{
			lastText="0"+lastGroup;
		}
		else 
		{
			lastText = lastGroup.ToString();
		}
		return (num / 1000000) + "," + middleText + "," + lastText;
	}

}
