using UnityEngine;

public abstract class AVGameServices
{
    protected AVGameServices() { }

    public static AVGameServices m_Instance;
    public static AVGameServices Instance
    {
        get
        {
            if (m_Instance == null)
            {
#if (UNITY_ANDROID && !UNITY_EDITOR)
                m_Instance = new AVGameServicesAndroid();
#elif ((UNITY_IPHONE||UNITY_IOS) && !UNITY_EDITOR)
                m_Instance = new AVGameServicesiOS();
#else
                m_Instance = new AVGameServicesEditor();
#endif
                m_Instance.OnStart();
                m_Instance.SignIn();
            }
            return m_Instance;
        }
    }

    public abstract void OnStart();

    public abstract void SignIn();

    public abstract void SignOut();

    public abstract bool IsSignedIn();

    public abstract void IncrementAchievement(AVAchievementID id, int value);

    public abstract void UnlockAchievement(AVAchievementID id);

    public abstract void ShowAchievements();

    public abstract void ShowLeaderboards();

    public abstract void ShowLeaderboard(AVLeaderboardID id);

    public abstract void UpdateLeaderboard(AVLeaderboardID id, float score);
}
