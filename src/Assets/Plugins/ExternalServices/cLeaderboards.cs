/*
 * Static base class that knows about all the leaderboards and achivements.
 * This was the original monolithic structure that would work with Google Play.
 * To pull in other platforms all these calls have been moved to the cGameService<PlatformName>
 * and need to be wrapped here.  So we call the google functions of we are in google mode, amazon if we
 * are in amazon mode. 
 *   
*/
using UnityEngine;
using Debug = DebugUtility.Debug;

/// <summary>
/// Routes leaderboard and achievement calls to the service for gSimulation.platform. Each id's
/// state lives in cMasterPrefs: 0 is locked, 1 is unlocked but not yet submitted, and 2 is
/// submitted. A state of -1 counts as submitted, so that id is never unlocked or resubmitted.
/// </summary>
public static class cLeaderboards
{
	static public float tickStamp = 0;
    /// <summary>
    /// Set while a submission is outstanding, and CheckForAchievements does nothing while it is
    /// set. The platform's success or failure callback clears it, or it is cleared at once when no
    /// submission is made.
    /// </summary>
    public static bool submitAchievementInProgress = false;

    public static cGameServiceGoogle cGameServiceGoogle_ = null;
    public static cGameServiceAmazon cGameServiceAmazon_ = null;
    public static cGameServiceIOS cGameServiceIOS_       = null;

	/// <summary>
	/// Expects a "GameServices" object that carries the current platform's component. Only that
	/// platform's reference is assigned and the other two stay null, so every dispatch below must
	/// check the platform before using a reference.
	/// </summary>
	static public void Initialize() {
        // find the game services
        GameObject gameServices = GameObject.Find("GameServices");

        if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_ = gameServices.GetComponent<cGameServiceGoogle>();
            cGameServiceGoogle_.Initialize();
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cGameServiceAmazon_ = gameServices.GetComponent<cGameServiceAmazon>();
            cGameServiceAmazon_.Initialize();
        }
        else if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_ = gameServices.GetComponent<cGameServiceIOS>();
            // ios currentlry doesn't need to be initialized but the reference is here for future dev.
        }
		// Starting the stamp here makes the first Tick pass wait a full leaderboardTick interval.
		tickStamp = Time.time;
	}

    /// <summary>
    /// Amazon has no branch here, so only Google and iOS authenticate through this call.
    /// </summary>
    static public void Authenticate()
    {
        if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_.Authenticate();
        }
        else if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_.Authenticate();
        }
    }

    static public void ShowLeaderboard()
    {
        if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_.ShowLeaderboard();
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_.ShowLeaderboard();
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cGameServiceAmazon_.ShowLeaderboard();
        }
    }

    static public void ShowAchievements()
    {
        if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_.ShowAchievements();
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_.ShowAchievements();
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cGameServiceAmazon_.ShowAchievements();
        }
    }

    static public void ReportCoinScore()
    {
        int score = cMasterPrefs.Instance.CoinScore;
        if (score <= 0)
            return;  // zero coins in the bank is not reportable score.

        if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_.ReportScore(score);
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_.ReportScore(score);
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cGameServiceAmazon_.ReportScore(score);
        }
    }

    static public void UnlockAchievement(int id)
    {
        if (gSimulation.platform == gSimulation.Platform.Google)
        {
            cGameServiceGoogle_.UnlockAchievement( id);
        }
        else if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            cGameServiceIOS_.UnlockAchievement(id);
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cGameServiceAmazon_.UnlockAchievement(id );
        }
    }

    /// <summary>
    /// Should be the only place we mark an achievement as submitted.  The platform services call this when we have 
    /// successfully submitted an achievement.  The submit fails for nopn connection situations. It also
    /// fails for certain platform situations. Id iOS the user has to have authenticated to actually submit the achievement
    /// even NSData object is a valid way to store them.  Authenicating brings up a login window.  
    /// Each time they login they have to complete that achievement before it is submitted again.
    /// </summary>
    /// <param name="id"></param>
    static public void unlockAchievementSucceededEvent(int id)
    {
        // Moving the id to state 2 is what stops CheckForAchievements from submitting it again on
        // a later pass.
        if (id >= 0)
        {
            // -1 was sent in when it is just a general test 
            // check so don't need to unlock past internet and authenticate failures.
            MarkProcessed(id);
            
        }
        
        // The flag is cleared before the recheck, or CheckForAchievements would return at once.
        // Each success thus chains on to the next pending unlock.
        submitAchievementInProgress = false;

        // recheck for newly unlocked achievements
        CheckForAchievements();

    }

    /// <summary>
    /// The platform would call this method if we do not authenticate.  Thus only setting on the platform services.
    /// we can then call unlock achievement
    /// </summary>
    static public void unlockAchievementFailedEvent(  )
    {
        submitAchievementInProgress = false;

        //----- don't check for any achievments in this method.
        // this can cause an infiance loop if a login dialogue canceled is received.
        // this returns to the check achivemnts, since it isn;t authenticated, it will try to login again.
        // Thereby an infinate loop until the user logs in.
        // we have query for login wait of 12 hours to prevent this, but is just a band-aid.


    }

	/// <summary>
	/// Call this every frame. Processing runs at most once per leaderboardTick seconds: with a tick
	/// of 30 and a stamp of 0, a frame at time 31 processes and moves the stamp to 31.
	/// </summary>
	static public void Tick() {
		float time = Time.time;
		if( time-tickStamp > gSimulation.leaderboardTick) {
			tickStamp = time;
			ProcessLeaderboardAndAchivments();
		}
	}


	static private void ProcessLeaderboardAndAchivments() {
        // The coin score is reported only on the first pass. The flag is set even when
        // ReportCoinScore skipped a zero score.
        if (!gSimulation.isScoreSubmittedOnce)
        {
            ReportCoinScore();
            gSimulation.isScoreSubmittedOnce=true;
        }

        CheckForAchievements();
  
	}

    public static void CheckForAchievements()
    {
        // When offline or mid-submission, unlocked ids stay at state 1 so a later pass picks them
        // up.
        if (Application.internetReachability == NetworkReachability.NotReachable || submitAchievementInProgress)
        {
            Debug.Log("not internet or an other achievement is inprogress........." + submitAchievementInProgress);
            return;
        }

        // Only ids below gConstants.achievementIds.Length are picked up here. The Validate methods
        // use ids up to 39.
        for (int AchievementId = 0; AchievementId < gConstants.achievementIds.Length; AchievementId++)
        {
            if (IsUnLocked(AchievementId))
            {
                SubmitAchievement(AchievementId);  // this get all the achievements that are sent thru.  We could make this batch submit. 
            }
        }
    }

    /// <summary>
    /// Authenticated, all the preconditions have been met, let the platform service server know
    /// if we are at offline mode and are trying to unlock a lot of achievements it might request that
    /// the device be connect and to log back in after the device is connected, which would take a re-authentication
    /// which launchs a activity to login.  
    /// </summary>
    /// <param name="id"></param>
    private static void SubmitAchievement(int id)
    {
        // Set before dispatch. Each branch that does not reach UnlockAchievement clears it again,
        // so checks are not blocked with no callback pending.
        submitAchievementInProgress = true;
        if (gSimulation.platform == gSimulation.Platform.Google)
        {
            if (cGameServiceGoogle_.IsSignedIn())
            {
                // skip the authenicating step all this is done and we are ready to submit.
                Debug.Log("google signed in and trying to unlock achievement " + id);
                UnlockAchievement(id);
            }
            else if (!cData.IsLoginDialogCanceled() && cData.LoginDialogShownStamp() > 43200f)
            {
                // show the login dialog if we get here.
                Debug.Log("achievement completed but user not signed in.......");
                // Reached only when the login dialog was not canceled and LoginDialogShownStamp is
                // above 43200, which is 12 hours in seconds. This keeps a declined login from
                // being offered on every pass.
                cGameServiceGoogle.autoCheckForAchievements = true;
                submitAchievementInProgress = false;
                cHudDialogs.ShowHallOfFameLoginDialog();
                // Stamping here starts the next 12-hour wait.
                cData.LoginDialogShown();
            }
            else
            {
                submitAchievementInProgress = false;
            }
        }
        else if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            //here the Authenticate has a way to run the achievement submit thru, if it has run thru already.
            //cGameServices has no state so it does not know if there were items in the queue that are
            // sitting waiting for an authentication
            if (cGameServiceIOS_.IsSignedIn())
            {
                Debug.Log("IOS signed in and trying to unlock achievement " + id);
                UnlockAchievement(id);
            }
            else if (!cData.IsLoginDialogCanceled() && cData.LoginDialogShownStamp() > 43200f)
            {
                Debug.Log("achievement completed but user not signed in.......");
                // iOS stamps the time and then calls Authenticate, which brings up the login
                // itself instead of a dialog.
                cData.LoginDialogShown();
                cGameServiceIOS.autoCheckForAchievements = true;
                submitAchievementInProgress = false;
                cGameServiceIOS_.Authenticate();
            }
            else
            {
                submitAchievementInProgress = false;
            }
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            // Amazon never prompts for login here. An unsigned user leaves the id at state 1 for a
            // later pass.
            if (cGameServiceAmazon_.IsSignedIn())
            {
                UnlockAchievement(id);
            }
            else
            {
                submitAchievementInProgress = false;
            }

        }
    }

    /// <summary>
    /// Submits only an id at state 1. Unlike CheckForAchievements, it does not check reachability
    /// or the in-progress flag.
    /// </summary>
    static public void CheckForSingleAchievement(int achievementId)
	{
        if (IsUnLocked(achievementId))
        {
            SubmitAchievement(achievementId);
        }
	}

	static public void ValidateCoinsAchievement()
	{
        // Thresholds climb with the id, from 250 coins for id 0 to 1,000,000 for id 9. Each check
        // stands alone, so a score of 6000 unlocks ids 0 to 3 in one call.
        if (IsNotProcessed(0) && cMasterPrefs.Instance.CoinScore >= 250)
            MarkUnlockedAndSubmit(0);

        if (IsNotProcessed(1) && cMasterPrefs.Instance.CoinScore >= 500)
            MarkUnlockedAndSubmit(1);

        if (IsNotProcessed(2) && cMasterPrefs.Instance.CoinScore >= 1000)
            MarkUnlockedAndSubmit(2);

        if (IsNotProcessed(3) && cMasterPrefs.Instance.CoinScore >= 5000)
            MarkUnlockedAndSubmit(3);

        if (IsNotProcessed(4) && cMasterPrefs.Instance.CoinScore >= 10000)
            MarkUnlockedAndSubmit(4);

        if (IsNotProcessed(5) && cMasterPrefs.Instance.CoinScore >= 50000)
            MarkUnlockedAndSubmit(5);

        if (IsNotProcessed(6) && cMasterPrefs.Instance.CoinScore >= 100000)
            MarkUnlockedAndSubmit(6);

        if (IsNotProcessed(7) && cMasterPrefs.Instance.CoinScore >= 250000)
            MarkUnlockedAndSubmit(7);

        if (IsNotProcessed(8) && cMasterPrefs.Instance.CoinScore >= 500000)
            MarkUnlockedAndSubmit(8);

        if (IsNotProcessed(9) && cMasterPrefs.Instance.CoinScore >= 1000000)
            MarkUnlockedAndSubmit(9);	
	}

    static public void ValidatePrizeAchievement()
    {
        // Prize counts of 1, 10, 100, 500 and 1000 map to ids 16 to 20.
        if (cPrizeData.GetAllPrizesCount(1) >= 1 && IsNotProcessed(16))
            MarkUnlockedAndSubmit(16);

        if (cPrizeData.GetAllPrizesCount(1) >= 10 && IsNotProcessed(17))
            MarkUnlockedAndSubmit(17);

        if (cPrizeData.GetAllPrizesCount(1) >= 100 && IsNotProcessed(18))
            MarkUnlockedAndSubmit(18);

        if (cPrizeData.GetAllPrizesCount(1) >= 500 && IsNotProcessed(19))
            MarkUnlockedAndSubmit(19);

        if (cPrizeData.GetAllPrizesCount(1) >= 1000 && IsNotProcessed(20))
            MarkUnlockedAndSubmit(20);
    }

    static public void ValidateQuestCellsAchievement()
    {
        int cellsCount = cQuestData.GetUnlockedCellsCount( 5 ); // 5 is Terra Incognita Cell return cellID

        if ( cellsCount >= 1&& IsNotProcessed(21))
            MarkUnlockedAndSubmit(21);

        if (cellsCount >= 5 && IsNotProcessed(22))
            MarkUnlockedAndSubmit(22);	
    }

    static public void ValidateQuestCardsAchievement()
    {
        int questCardsCount = cQuestData.GetUnlockedQuestCardsCount();

        // Quest card counts of 1, 2, 4 and 16 unlock ids 23, 24, 25 and 26.
        if (questCardsCount >= 1 && IsNotProcessed(23))
            MarkUnlockedAndSubmit(23);

        if (questCardsCount >= 2 && IsNotProcessed(24))
            MarkUnlockedAndSubmit(24);

        if (questCardsCount >= 4 && IsNotProcessed(25))
            MarkUnlockedAndSubmit(25);

        if (questCardsCount >= 12 && IsNotProcessed(25)) // no id of its own: 35 is the diamond's
            MarkUnlockedAndSubmit(25);

        if (questCardsCount >= 16 && IsNotProcessed(26)) 
            MarkUnlockedAndSubmit(26);	
    }

    static public void ValidateLevelUpAchievement()
    {
        // Levels 10, 25, 50, 100, 250 and 500 map to ids 10 to 15.
        if (cMasterPrefs.Instance.Level >= 10 && IsNotProcessed(10))
            MarkUnlockedAndSubmit(10);

        if (cMasterPrefs.Instance.Level >= 25 && IsNotProcessed(11))
            MarkUnlockedAndSubmit(11);

        if (cMasterPrefs.Instance.Level >= 50 && IsNotProcessed(12))
            MarkUnlockedAndSubmit(12);

        if (cMasterPrefs.Instance.Level >= 100 && IsNotProcessed(13))
            MarkUnlockedAndSubmit(13);

        if (cMasterPrefs.Instance.Level >= 250 && IsNotProcessed(14))
            MarkUnlockedAndSubmit(14);

        if (cMasterPrefs.Instance.Level >= 500 && IsNotProcessed(15))
            MarkUnlockedAndSubmit(15);
    }

    static public void ValidateUpgradeChipsAchievement()
    {
        // Nine chips are counted (ids 1, 2 and 4 to 10), so allMaxed at 9 means every one of them
        // is at the max level.
        int upgradesCount = GetTotalMaxedOutUpgrades();

        bool oneMaxed = (upgradesCount >= 1) ? true : false;
        bool threeMaxed = (upgradesCount >= 3) ? true : false;
        bool fiveMaxed = (upgradesCount >= 5) ? true : false;
        bool allMaxed = (upgradesCount >= 9) ? true : false;

        // Id 27 unlocks as soon as any counted chip is above level 1.
        if (IsPlatinumComplete() && IsNotProcessed(27))
            MarkUnlockedAndSubmit(27);

        if (oneMaxed && IsNotProcessed(28))
            MarkUnlockedAndSubmit(28);

        if (threeMaxed && IsNotProcessed(29))
            MarkUnlockedAndSubmit(29);

        if (fiveMaxed && IsNotProcessed(30))
            MarkUnlockedAndSubmit(30);

        if (allMaxed && IsNotProcessed(31))
            MarkUnlockedAndSubmit(31);
    }

    /// <summary>
    /// Chip 3 is checked neither here nor in GetTotalMaxedOutUpgrades.
    /// </summary>
    static private bool IsPlatinumComplete()
    {
        int value = 1; // Upgrade level for plagues for selectivity.  getting rid of magic numbers.

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1) > value) // BONUS
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2) > value) // XP_BONUS
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4) > value) // KARMA
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5) > value) // BLITZ
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6) > value) // COMET
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 7) > value) // PORTAL
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8) > value) // PRIZE 
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 9) > value) // MAD M
            return true;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 10) > value) // JOKER
            return true;

        return false;
    }

    static private int GetTotalMaxedOutUpgrades()
    {
        // Only a level exactly equal to 10 counts as maxed.
        int maxValue = 10; // Max Level for magnitdue in perspective.  // getting rid of magic numbers.

        int maxUpgradesTotal = 0;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1) == maxValue) // BONUS
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2) == maxValue) // XP_BONUS
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4) == maxValue) // KARMA
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5) == maxValue) // BLITZ
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6) == maxValue) // COMET
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 7) == maxValue) // PORTAL
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8) == maxValue) // PRIZE 
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 9) == maxValue) // MAD M
            maxUpgradesTotal += 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 10) == maxValue) // JOKER
            maxUpgradesTotal += 1;

        return maxUpgradesTotal;
    }

    /// <summary>
    /// This and the one-time achievements below test no game condition. The call itself is the
    /// trigger, and only state 2 stops a repeat.
    /// </summary>
    static public void ValidateSellPrizeAchievement()
    {
        // just onetime achievement, sell and never have it considered for achievement again.
        if (IsNotProcessed(32))
            MarkUnlockedAndSubmit(32);	
    }

    static public void ValidateRateUsAchievement()
    {
        // just onetime achievement, rate game, and never have it considered for achievement again.
        if (IsNotProcessed(38))
            MarkUnlockedAndSubmit(38);
    }

    static public void ValidateFacebookAchievement()
    {
        // just onetime achievement, never have it considered for achievement again.
        if (IsNotProcessed(39))
            MarkUnlockedAndSubmit(39);
    }

    static public void ValidateSpinWheelAchievement()
    {
        // just onetime achievement, spin wheel and never have it considered for achievement again.
        if (IsNotProcessed(33))
            MarkUnlockedAndSubmit(33);
    }

    static public void ValidateSlotAchievement()
    {
        // just onetime achievement, spin slots and never have it considered for achievement again.
        if (IsNotProcessed(34))
            MarkUnlockedAndSubmit(34);
    }

    static public void ValidateWinADiamondAchievement()
    {
        if (cMasterPrefs.Instance.Diamonds >= 1 && IsNotProcessed(35))
            MarkUnlockedAndSubmit(35);
    }

    static public void ValidateInstantKarmaAchievement()
    {
        // just onetime achievement, buying instant karma and never have it considered for achievement again.
        if (IsNotProcessed(36))
            MarkUnlockedAndSubmit(36);	
    }

    static public void ValidateInstantKarmaBankedAchievement()
    {
        // just onetime achievement, have at least two instant karmas banked.
        if (IsNotProcessed(37))
            MarkUnlockedAndSubmit(37);
    }


    // mark the achievement unlocked and try to submit it.
	static private void MarkUnlockedAndSubmit(int achvId) {
		
		// Setting state 1 on an id already at 1 repeats the submission attempt. Only state 2 stops
		// the Validate methods from calling this again.
		cMasterPrefs.Instance.SetAchievement(achvId, 1);
        CheckForSingleAchievement(achvId);
	}

	static private void MarkProcessed( int achvId ) 
    {
		cMasterPrefs.Instance.SetAchievement(achvId, 2);
	}

    static private bool IsUnLocked( int achvId )
    {
        int achievementState = cMasterPrefs.Instance.GetAchievement(achvId);
        // -1 is checked first so it reads as not unlocked. Every value other than 1 returns false.
        if (achievementState == -1)
            return false;

        return achievementState == 1;
    }

    static private bool IsLocked( int achvId )
    {
        int achievementState = cMasterPrefs.Instance.GetAchievement(achvId);
        if (achievementState == -1)
            return false;

        return achievementState == 0;
    }

    static private bool IsProcessed( int achvId )
    {
        int achievementState = cMasterPrefs.Instance.GetAchievement(achvId);
        // An id at -1 reports as processed, so the Validate methods never unlock it.
        if (achievementState == -1)
            return true;

        return achievementState == 2;
    }

    static private bool IsNotProcessed(int achvId)
    {
        return !IsProcessed(achvId);
    }
}
