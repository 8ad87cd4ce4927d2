/*
 * Starts Facebook login in the game scene. It calls login directly when the SDK is already
 * initialized, and calls it again from the Init callback when not logged in.
 */
using UnityEngine;

public class FBLoginInGameScene : MonoBehaviour
{
   
    public void FBConnection()
    {
        if (FB.IsInitialized)
        {
            FacebookMainWrapper.instance.CallFBLogin();
        }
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
