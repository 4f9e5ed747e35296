/*
 * Implements the game-services contract with no platform behind it: sign-in never happens,
 * IsSignedIn is always false, and only unlocks and score updates leave a trace, as Unity console
 * log lines.
 */
using UnityEngine;

public class AVGameServicesEditor : AVGameServices
{
    public override void OnStart()
    {
      
    }

    public override void SignIn()
    {

    }

    public override void SignOut()
    {

    }

    public override bool IsSignedIn()
    {
        // Callers that check sign-in first therefore skip their work here.
        return false;
    }

    public override void IncrementAchievement(AVAchievementID id,int value)
    {
    }

    public override void UnlockAchievement(AVAchievementID id)
    {
        Debug.Log("UnlockAchievement :" + id.Name);
    }
    
    public override void ShowAchievements()
    {   
    }

     public override void ShowLeaderboard(AVLeaderboardID id)
     {
     }

     public override void UpdateLeaderboard(AVLeaderboardID id, float score)
     {
        Debug.Log("UpdateLeaderboard :" + id.Name + " ,score:" + score);        
     }
    
     public override void ShowLeaderboards()
     {

     }
}
