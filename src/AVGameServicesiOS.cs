/*
 * Fills every game-services call with an empty body, so nothing reaches a native layer and
 * IsSignedIn always reports false.
 */
using UnityEngine;
 
public class AVGameServicesiOS :  AVGameServices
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
        return false;
    }

    public override void IncrementAchievement(AVAchievementID id,int value)
    {
    }

    public override void UnlockAchievement(AVAchievementID id)
    {
    }
    public override void ShowAchievements()
    {
        
    }
	
	/// <summary>
	/// Not an override, so it can only be reached through an AVGameServicesiOS reference, and its
	/// body does nothing with id or progress.
	/// </summary>
	public void SendAchievement(AVAchievementID id, float progress) {
		
	}

    public override void ShowLeaderboard(AVLeaderboardID id)
    {
    }
    public override void UpdateLeaderboard(AVLeaderboardID id, float score)
    {
    }
    public override void ShowLeaderboards()
    {

    }

  
}
