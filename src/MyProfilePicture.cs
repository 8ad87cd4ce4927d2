/*
 * Polls once a second until WRPSampleListener holds a profile picture, then sets it as this
 * texture and stops. Setting UpdateMyPic to true beforehand skips the polling.
 */
using UnityEngine;
using System.Collections;

public class MyProfilePicture : MonoBehaviour {
	private bool IsGetPic;
	public bool UpdateMyPic;

	// Use this for initialization
	void Start () {
		StartCoroutine ("UpdateMyProfilePic");
	}

	IEnumerator UpdateMyProfilePic(){

		while (!UpdateMyPic){
			yield return new WaitForSeconds(1);
			if(WRPSampleListener.instance.MyProfilePic != null){
				UpdateMyPic=true;
				Debug.Log("@@@@@@@@@@@@ i get my profile picture!!!!!");
				gameObject.GetComponent<UITexture>().mainTexture=WRPSampleListener.instance.MyProfilePic;//无图片是默认头像							
			}
		}

	}

}
