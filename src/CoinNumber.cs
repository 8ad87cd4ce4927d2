using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Commondata.coin_count with comma grouping, e.g. 1234567 becomes "1,234,567" and 5007
/// becomes "5,007".
/// </summary>
public class CoinNumber : MonoBehaviour {

	private int oldCoinNum;
	
	void Update () {
		// Polls every sixth frame and rewrites the label only when the count changed since the
		// last format.
		if (Time.frameCount % 6==0){

			if (oldCoinNum != Commondata.coin_count){
				gameObject.GetComponent<UILabel>().text= getCoinNumberFont();
			}
		}
	}

	public string getCoinNumberFont()
	{
		int num = Commondata.coin_count;
		// Caching here means any caller of this method also resets the change check used by
		// Update.
		this.oldCoinNum = num;
		if ((num / 1000) == 0)
		{
			return num.ToString();
		}
		if ((num / 1000000) == 0)
		{
			// The low group is zero-padded to three digits so 5007 does not show as "5,7".
			int sss=num % 1000;
			string s;
			if (sss<10)
			{
				s="00"+sss;
			}
			else if (sss<100)
			{
				s = "0"+sss;
			}
			else 
			{
				s=sss.ToString();
			}
			return (num / 1000) + "," + s;
		}
		// Middle group of a seven-digit-or-more count, e.g. 1234567 gives 234.
		int tail =( num % 1000000) / 1000;
		string tail1;
		if (tail<10)
		{
			tail1="00"+tail;
		}
		else if (tail<100)
		{
			tail1="0"+tail;
		}
		else 
		{
			tail1 = tail.ToString();
		}

		int tail2 = (num % 1000000) % 1000;
		string tail21;
		if (tail2<10)
		{
			tail21="00"+tail2;
		}
		else if (tail2<100)
		{
			tail21="0"+tail2;
		}
		else 
		{
			tail21 = tail2.ToString();
		}
		return (num / 1000000) + "," + tail1 + "," + tail21;
	}

}
