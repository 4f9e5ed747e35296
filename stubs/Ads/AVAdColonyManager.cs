// Stand-in for the video interstitial ad manager of the Amazon build: an interstitial is only logged.
using UnityEngine;

public class AVAdColonyManager
{
    public static readonly AVAdColonyManager AdColonyAdsInstance = new AVAdColonyManager();

    public void ShowInterstitial()
    {
        Debug.Log("AdColony interstitial shown");
    }
}
