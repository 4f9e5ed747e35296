// Stand-in for the banner and interstitial ad manager: the banner is as high as the host says, an
// interstitial is only logged.
using UnityEngine;

public class AVAdMobManager
{
    public static readonly AVAdMobManager Instance = new AVAdMobManager();

    // Banner height in pixels, set by the host; 0 with no banner.
    public static float BannerHeight;

    public float GetAdvertHeight()
    {
        return BannerHeight;
    }

    public void ShowIntersitial2()
    {
        Debug.Log("AdMob interstitial shown");
    }
}
