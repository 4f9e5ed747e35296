using UnityEngine;

/// <summary>
/// Progress of each achievement is kept in PlayerPrefs under "Achievement " + its Name. An
/// achievement counts as unlocked once its progress has reached its Goal.
/// </summary>
public class AVAchievementManager : Singleton<AVAchievementManager>
{
    /// <summary>
    /// Signs in to the game services as the game starts.
    /// </summary>
    void Start()
    {
        if (!AVGameServices.Instance.IsSignedIn())
        {
            AVGameServices.Instance.SignIn();
        }
    }

    public void AddProgressToAchievements(AVAchievementID.AchievementType type, float amount)
    {
        foreach (AVAchievementID achievement in AVAppConstants.AchievementsArray)
        {
            float progress = PlayerPrefs.GetFloat("Achievement " + achievement.Name, 0f);
            if (achievement.Type != type || progress >= achievement.Goal)
            {
                continue;
            }
            progress += amount;
            PlayerPrefs.SetFloat("Achievement " + achievement.Name, progress);
            if (progress >= achievement.Goal)
            {
                AVGameServices.Instance.UnlockAchievement(achievement);
            }
        }
    }

    /// <summary>
    /// Zeroes every one-run achievement, reached or not, so a reached one unlocks again (on the
    /// game service this changes nothing) when a later run reaches it.
    /// </summary>
    public void ResetOneRunAchievements()
    {
        foreach (AVAchievementID achievement in AVAppConstants.AchievementsArray)
        {
            if (achievement.OneRun)
            {
                PlayerPrefs.SetFloat("Achievement " + achievement.Name, 0f);
            }
        }
    }
}
