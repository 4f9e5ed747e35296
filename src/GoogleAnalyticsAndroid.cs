using UnityEngine;

/// <summary>
/// Each hit is one line of the log.
/// </summary>
public class GoogleAnalyticsAndroid : GoogleAnalytics
{
    public override void OnStart()
    {

    }

    public override void LogEvent(string category, string action, string opt_label, long opt_value)
    {
        Debug.Log("Analytics event: " + category + ", " + action + ", " + opt_label + ", " + opt_value);
    }

    public override void LogPageView(string page)
    {
        LastPageView = page;
        Debug.Log("Analytics page: " + page);
    }
}
