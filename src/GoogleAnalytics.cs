/*
 * Exposes a lazily created analytics singleton with event, page-view and dispatch hooks.
 */
using UnityEngine;

public abstract class GoogleAnalytics
{
    protected GoogleAnalytics() { }


    public static GoogleAnalytics m_Instance;
    public static GoogleAnalytics Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // Every platform gets the Android implementation here.
                m_Instance = new GoogleAnalyticsAndroid();
            }
            // This runs on every Instance access, not only the first, so OnStart must tolerate
            // repeated calls.
            m_Instance.OnStart();
            return m_Instance;
        }
    }

    public virtual void Dispatch() { }

    public static string LastPageView
    {
        get;
        protected set;
    }

    public abstract void OnStart();

    public abstract void LogEvent(string category, string action, string opt_label, long opt_value);

    public abstract void LogPageView(string page);

}
