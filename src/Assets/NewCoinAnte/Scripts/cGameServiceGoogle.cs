/*
 * Wraps Google Play Games for leaderboards and achievements. Initialize subscribes to the
 * authentication and result events. A request made while signed out sets a pending flag and starts
 * authentication. AuthenticationComplete then carries out one pending action: the leaderboard
 * first, achievements next and the achievement check last. Achievement results reach cLeaderboards
 * as their index in gConstants.achievementIds.
 */
using UnityEngine;
using Debug = DebugUtility.Debug;
using System.Collections.Generic;

public class cGameServiceGoogle : MonoBehaviour
{
    static bool autoOpenLeaderboard = false;
    static bool autoOpenAchievements;
    /// <summary>
    /// Public, unlike the other pending flags; when set, the next authentication success runs
    /// cLeaderboards.CheckForAchievements.
    /// </summary>
    public static bool autoCheckForAchievements;

    // Use this for initialization
    public void Initialize()
    {
        // Each call adds one more copy of every handler, since none is removed first; a second
        // call would make every callback run twice.
        GPGManager.authenticationSucceededEvent += AuthenticationComplete;
        GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
        GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
        GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
        GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
    }

    public void Authenticate()
    {
        Debug.Log("Authenticating Google player...");

        // Sign-in starts only when the player is signed out; otherwise this call only logs.
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
        else
        {
            Debug.Log("Already authenticated.");
        }
    }

    public void AuthenticationComplete(string resp)
    {
        Debug.Log("**********AuthenticationComplete");

        // Only one pending action runs per success, in this priority order. Any other flag that is
        // set waits for a later success.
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

    public void AuthenticationFailed()
    {
        Debug.Log("**************authentication Failed");
        // Clears every pending request so that a failed sign-in cannot open an overlay after a
        // later success.
        autoOpenLeaderboard = false;
        autoOpenAchievements = false;
        autoCheckForAchievements = false;
    }

    public void ShowLeaderboard()
    {
        Debug.Log("Show leaderboard request...");

        if (!PlayGameServices.isSignedIn())
        {
            Debug.Log("Player not authenticated, authenticating...");
            // The request is remembered and carried out by AuthenticationComplete once sign-in
            // succeeds.
            autoOpenLeaderboard = true;
            Authenticate();
        }
        else
        {
            PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
        }

    }

    public void ShowAchievements()
    {
        Debug.Log("Show achievements request...");

        if (!PlayGameServices.isSignedIn())
        {
            Debug.Log("Player not authenticated, authenticating...");
            autoOpenAchievements = true;
            Authenticate();
        }
        else
        {
            PlayGameServices.showAchievements();
        }
    }

    public void ReportScore(int score)
    {
        // Scores sent while signed out are dropped, not queued.
        if (!PlayGameServices.isSignedIn())
        {
            return;
        }
        else
        {
            PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", score, string.Empty);
        }
    }

    private void submitScoreFailedEvent(string leaderBoardId, string json)
    {
        Debug.Log("google submit score failed......" + json);
    }

    private void submitScoreSucceededEvent(string leaderBoardId, Dictionary<string, object> info)
    {
        Debug.Log("google submit score succeeded......");
    }

    public void UnlockAchievement(int id)
    {
        Debug.Log("unlocking achievement " + id);

        // Unlike ReportScore, this has no sign-in check; id indexes gConstants.achievementIds.
        PlayGameServices.unlockAchievement(gConstants.achievementIds[id], true);
    }

    private void unlockAchievementFailedEvent(string achievementId, string error)
    {
        Debug.Log("google unlock achievement failed......" + error);
        cLeaderboards.unlockAchievementFailedEvent();
    }

    private void unlockAchievementSucceededEvent(string achievementId, bool isNew)
    {
        Debug.Log("google unlock achievement succeeded......   isnew = " + isNew);
        // The returned id maps back to its table index, or to -1 when it is not in the table.
        cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(achievementId));
    }

    private int getAchievementConstant(string achievementId)
    {
        // A linear search that returns the first matching index.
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
        return PlayGameServices.isSignedIn();
    }

    public void LogOut()
    {
        // Only signs the player out; any pending flags are left as they are.
        PlayGameServices.signOut();
    }
}
