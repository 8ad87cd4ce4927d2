/*
 * In Awake, sets the assigned UI camera's aspect to 0.6, then initializes AppLovin and preloads an
 * interstitial.
 */
using UnityEngine;

public class CameraAdapt : MonoBehaviour
{
    public Camera nguiCamera;
    // Use this for initialization
    void Awake()
    {
        if (nguiCamera != null)
        {
           nguiCamera.aspect = 0.6f;
        } 

        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
    }
}
