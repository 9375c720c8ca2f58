/*
 * Wraps Amazon GameCircle for leaderboards and achievements. Initialize registers the ready and
 * not-ready handlers and starts the client. Once the service is ready, the handler hooks the score
 * and achievement result events and opens any overlay requested while it was not ready. Score and
 * achievement calls made while not ready are dropped. Achievement results reach cLeaderboards as
 * their index in gConstants.achievementIds.
 */
using UnityEngine;
using Debug = DebugUtility.Debug;

public class cGameServiceAmazon : MonoBehaviour
{
    /// <summary>
    /// These flags are set when an overlay is requested before the service is ready;
    /// serviceReadyHandler reads and clears them so the overlay opens once init completes.
    /// </summary>
    static bool autoOpenLeaderboard = false;
	static bool autoOpenAchievements;

	public void Initialize()
    {
        // Removing each handler before adding it keeps one subscription each, even when
        // ShowLeaderboard or ShowAchievements runs Initialize again.
        AGSClient.ServiceReadyEvent -= serviceReadyHandler;
        AGSClient.ServiceNotReadyEvent -= serviceNotReadyHandler;
        AGSClient.ServiceReadyEvent += serviceReadyHandler;
        AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;

        ClientInit();
    }

    private void ClientInit()
    {

        bool enableGameCircle = true;
        bool enableAdClub = true;
        bool enableAdId = false;

        AGSClient.Init(enableGameCircle, enableAdClub, enableAdId);
    }

    private void serviceNotReadyHandler(string error)
    {
        Debug.Log("GameCircle: Service is not ready:" + error);
        // Every not-ready report shows the leaderboard-unavailable dialog, even when the request
        // was for achievements.
        cHudDialogs.ShowLeaderboardNotAvailableDlg();
    }

    private void serviceReadyHandler()
    {
        // Uses the same remove-then-add pattern, because this handler can fire after each re-init.
        AGSLeaderboardsClient.SubmitScoreSucceededEvent -= submitScoreSucceeded;
        AGSLeaderboardsClient.SubmitScoreFailedEvent -= submitScoreFailed;
        AGSLeaderboardsClient.SubmitScoreSucceededEvent += submitScoreSucceeded;
        AGSLeaderboardsClient.SubmitScoreFailedEvent += submitScoreFailed;

        AGSAchievementsClient.UpdateAchievementFailedEvent -= updateAchievementsFailed;
        AGSAchievementsClient.UpdateAchievementSucceededEvent -= updateAchievementsSucceeded;
        AGSAchievementsClient.UpdateAchievementFailedEvent += updateAchievementsFailed;
        AGSAchievementsClient.UpdateAchievementSucceededEvent += updateAchievementsSucceeded;

        Debug.Log("GameCircle: Service is ready........ ");

        // Only one pending overlay opens per ready event, with the leaderboard first; a pending
        // achievements request stays set for a later ready event.
        if (autoOpenLeaderboard)
        {
            autoOpenLeaderboard = false;
            ShowLeaderboard();
        }
		else if(autoOpenAchievements)
		{
			autoOpenAchievements = false;
			ShowAchievements();
		}
    }

    public void ShowLeaderboard()
    {
        if (!AGSClient.IsServiceReady())
        {
            // When the service is not ready, the request is remembered and the whole init runs
            // again instead of failing.
            autoOpenLeaderboard = true;
            Initialize();
            return;
        }

        AGSLeaderboardsClient.ShowLeaderboardsOverlay();
    }

	public void ShowAchievements()
	{
		if (!AGSClient.IsServiceReady()) {
			autoOpenAchievements = true;
			Initialize();
			return;
		}

		AGSAchievementsClient.ShowAchievementsOverlay();
	}

    public void ReportScore(int score)
    {
        if (!AGSClient.IsServiceReady())
        {
            // Scores submitted before the service is ready are dropped, not queued.
            return;
        }
        else
        {
            AGSLeaderboardsClient.SubmitScore("YOUR_LEADERBOARD_ID", score);
        }
    }

    private void submitScoreFailed(string leaderboardId, string error)
    {
        Debug.Log("Submit score failed......." + leaderboardId + " , " + error);
    }

    private void submitScoreSucceeded(string leaderboardId)
    {
        Debug.Log("submitScoreSucceeded......." + leaderboardId);
    }

    public void UnlockAchievement(int id)
    {
        if (!AGSClient.IsServiceReady())
        {
            return;
        }
        else
        {
            // id indexes gConstants.achievementIds, and the progress is reported as 100 percent.
            AGSAchievementsClient.UpdateAchievementProgress(gConstants.achievementIds[id], 100.0f);
        }
    }

    private void updateAchievementsFailed(string leaderBoardId, string error)
    {
        Debug.Log("updateAchievementsFailed......." + error);
        cLeaderboards.unlockAchievementFailedEvent();
    }

    private void updateAchievementsSucceeded(string id)
    {
        Debug.Log("updateAchievementsSucceeded......." + id);
        // Maps the returned id back to its table index, or -1 when the id is not in the table.
        cLeaderboards.unlockAchievementSucceededEvent(getAchievementConstant(id));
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
		return AGSClient.IsServiceReady();
	}

	public void CheckInit()
	{
		// Unlike Initialize, this only restarts the client and does not register the handlers
		// again.
		if(!AGSClient.IsServiceReady())
		{
			ClientInit();
		}
	}
}
