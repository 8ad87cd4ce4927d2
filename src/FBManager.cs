/*
 * Handles the Facebook button. A tap while logged in opens a confirmation panel; otherwise it
 * initializes Facebook to log in. Confirming logs out and clears the saved haveSession flag that
 * other scripts read as a session. It also resets hasDrawImage and, when a sprite is assigned,
 * resets the button sprite.
 */
using UnityEngine;

public class FBManager : MonoBehaviour
{
    public GameObject FbLogoutPanel;//询问是否确定退出facebook
    public UIButton FBSprite;//facebook连接情况图片

    public void ClickFB()
    {
        if (FB.IsLoggedIn)
        {
            LogOutFB();
        }
        else {
            LogInFB();
        }
    }

    public void LogInFB()
    {
		FacebookMainWrapper.instance.initFacebook ();
    }

    public void LogOutFB()
    {
        FbLogoutPanel.SetActive(true);
    }

    public void LogOutOk()
    {
        FbLogoutPanel.SetActive(false);
        FacebookMainWrapper.instance.FBDisconnect();
        PlayerPrefs.SetInt("haveSession", 0);
        GameData.hasDrawImage = false;
        if (FBSprite != null)//buyScoreScene场景不判断
        {
            FBSprite.normalSprite = "f";
        }
    }

    public void LogOutNot()
    {
        FbLogoutPanel.SetActive(false);
    }
}
