/*
 * Keeps the Facebook button sprite in step with the login state, and re-initializes Facebook at
 * start when a session was saved from the previous run.
 */
using UnityEngine;

public class FBLoginState : MonoBehaviour
{
    public UIButton FBSprite;

    void Start()
    {
        if (PlayerPrefs.GetInt("haveSession") == 1)//上次退出游戏时facebook已经连接成功，所以这次进入游戏facebook应该已经连接成功
        {
            FBSprite.normalSprite = "f_in";
            FacebookMainWrapper.instance.initFacebook();          
        }
    }

    void Update()
    {
        if (Time.frameCount % 6 == 0)
        {
            // Runs every sixth frame; the disconnected sprite shows only when neither the SDK nor
            // the saved flag reports a session.
            if (!FB.IsLoggedIn && PlayerPrefs.GetInt("haveSession")==0)
            {
                //====断开连接
                FBSprite.normalSprite = "f";
           }
            else
            {
                FBSprite.normalSprite = "f_in";
            }
        }
    }
}
