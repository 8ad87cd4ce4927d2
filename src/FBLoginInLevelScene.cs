/*
 * Switches between the friends ranking panel and the Facebook login panel in the level scene. It
 * starts login by initializing the SDK and, if still not logged in, calling login from the
 * callback.
 */
using UnityEngine;

public class FBLoginInLevelScene : MonoBehaviour
{
    public GameObject FriendsPanel;//好友排行榜
    public GameObject FBLoginPanel;//fb登陆特效
    //关卡场景点击播放facebook特效

    void Update()
    {
        // This check runs every sixth frame. A saved haveSession of 1 counts as logged in even
        // before the SDK reports it.
        if (Time.frameCount % 6 == 0)
        {
            if (FB.IsLoggedIn || PlayerPrefs.GetInt("haveSession") == 1)
            {
                FriendsPanel.SetActive(true);
                FBLoginPanel.SetActive(false);
            }
            else
            {
                FriendsPanel.SetActive(false);
                FBLoginPanel.SetActive(true);
            }
        }
    }

	public void FBConnection()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    void OnInitComplete()
    {
        if (!FB.IsLoggedIn)
        {
            FacebookMainWrapper.instance.CallFBLogin();
        }
    }
    private void OnHideUnity(bool isGameShown)
    {
    }
}
