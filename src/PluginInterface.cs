/*
 * Static access point to the native plugins: the product list that billing searches, and
 * properties that forward to each manager's Instance, so billing's receiver is created on first
 * use.
 */
using System.Collections.Generic;

public static class PluginInterface
{
    public static List<AVInAppID> products = new List<AVInAppID>();

    public static AVNotificationsManager NativeInstance { get { return AVNotificationsManager.Instance; } }

    public static GoogleAnalytics GoogleAnalyticsInstance { get { return GoogleAnalytics.Instance; } }

    public static AVInAppUnity BillingInstance { get { return AVInAppUnity.Instance; } }

    public static AVAdMobManager AdmobInstance { get { return AVAdMobManager.Instance; } }

    public static AVUnityAdsManager UnityAdsInstance { get { return AVUnityAdsManager.Instance; } }
}
