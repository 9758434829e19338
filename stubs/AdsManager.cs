// Stand-in for the ad services (AdMob, Chartboost, Unity Ads): it prints which ad was asked for.
// No ad is shown.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void Show_AdmobInterstitial()
    {
        Debug.Log("Ad: AdMob interstitial");
    }

    public void Show_Chartboostinterstitial()
    {
        Debug.Log("Ad: Chartboost interstitial");
    }

    public void Show_UnityVideo()
    {
        Debug.Log("Ad: Unity video");
    }
}
