/*
 * Forwards the shared game-services calls to the Android native bridge, passing each achievement
 * or leaderboard's AndroidID. Show, unlock and leaderboard-update calls first check IsSignedIn and
 * do nothing when no player is signed in.
 */
using UnityEngine;
 
internal class AVGameServicesAndroid :  AVGameServices
{
   
    public AVGameServicesAndroid () {
       
    }
    public override void OnStart()
    {
      
    }
     
    public override void SignIn()
    {
        AVAndroidInterface.GameServices.SignIn();
	}

   

    /// <summary>
    /// Unlike unlocks and score updates, this has no sign-in check, so the increment is passed to
    /// the bridge either way.
    /// </summary>
    public override void IncrementAchievement(AVAchievementID id,int value)
    {
        AVAndroidInterface.GameServices.IncrementAchievement(id.AndroidID, value);
      
    }
    void SignInComplete (string success) {
       
    }
    public override void SignOut()
    {
        AVAndroidInterface.GameServices.SignOut();
    }

    public override bool IsSignedIn()
    {
        return AVAndroidInterface.GameServices.IsSignedIn();
    }
    public override void ShowAchievements()
    {
        // Sign-in state is asked of the bridge on each call; nothing is cached here.
        if(!IsSignedIn()) {
            return;
        }
        AVAndroidInterface.GameServices.ShowAchievements();
    }
    public override void ShowLeaderboards()
    {
        // The two log lines show whether the call got past the sign-in check.
        Debug.Log("show lb clicked");
        if(!IsSignedIn()) {
            return;
        }
       Debug.Log("Calling native");

        AVAndroidInterface.GameServices.ShowLeaderboards();

    }
    public override void ShowLeaderboard(AVLeaderboardID id)
    {
        if(!IsSignedIn()) {
            return;
        }
        AVAndroidInterface.GameServices.ShowLeaderboard(id.AndroidID);
    }

    public override void UnlockAchievement(AVAchievementID id)
    {
        if(!IsSignedIn()) {
            return;
        }
        AVAndroidInterface.GameServices.UnlockAchievement(id.AndroidID);
    }
   
    public override void UpdateLeaderboard(AVLeaderboardID id, float score)
    {
        if(!IsSignedIn()) {
            return;
        }
        AVAndroidInterface.GameServices.UpdateLeaderboard(id.AndroidID, score);
    }
   
}
