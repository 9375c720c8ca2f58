/*
 * Has the same shape as the other game-service wrappers. Authentication results act on or clear
 * the pending-request flags, and achievement results reach cLeaderboards as their index in
 * gConstants.achievementIds. The show, report and unlock calls do nothing here, and IsSignedIn
 * returns false in every case.
 */
using UnityEngine;
using DebugUtility;
using System;

public class cGameServiceIOS : MonoBehaviour
{
    static bool autoOpenLeaderboard = false;
    static bool autoOpenAchievements;
    public static bool autoCheckForAchievements;

    public void Authenticate()
    {
     
    }

    public void AuthenticationComplete()
    {
        // Runs at most one pending action per call: the leaderboard first, then achievements, then
        // the achievement check. Since the show methods here do nothing, only the check has an
        // effect.
        if (autoOpenLeaderboard)
        {
            autoOpenLeaderboard = false;
            ShowLeaderboard();
        }
        else if (autoOpenAchievements)
        {
            autoOpenAchievements = false;
            ShowAchievements();
        }
        else if (autoCheckForAchievements)
        {
            autoCheckForAchievements = false;
            cLeaderboards.CheckForAchievements();
        }

    }

    public void AuthenticationFailed(string error)
    {
        // Clears all pending flags so none fires after a later success; the error text is not
        // used.
        autoOpenLeaderboard = false;
        autoOpenAchievements = false;
        autoCheckForAchievements = false;
    }

    public void playerLoggedOut()
    {
    }

    public void ShowLeaderboard()
    {
       
    }

    public void ShowAchievements()
    {
     
    }

    public void ReportScore(int score)
    {
     
    }

    public void UnlockAchievement(int id)
    {
      
    }

    public void unlockAchievementFailedEvent(string error)
    {
        cLeaderboards.unlockAchievementFailedEvent();
    }

    public void unlockAchievementSucceededEvent(string achievementId)
    {
        // Maps the id to its gConstants.achievementIds index, or to -1 when it is absent.
        cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(achievementId));
    }

    private int getAchievementConstant(string achievementId)
    {
        for (int i = 0; i < gConstants.achievementIds.Length; i++)
        {
            if (achievementId.Equals(gConstants.achievementIds[i]))
            {
                return i;
            }
        }

        return -1;
    }

    public bool IsSignedIn()
    {
        bool signedIn = false;
       
        return signedIn;
    }

    public void ResetAchievements()
    {
    }
}
