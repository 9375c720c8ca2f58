/*
 * Shows the HUD's dialogs one at a time. Show opens a group together with the blocker, or queues
 * the request while another dialog is open; CloseDialog hides it and opens the oldest queued one.
 * The Show methods fill a dialog's labels before calling Show, so a queued dialog shows the values
 * from when it was asked for, unless a later call overwrites them. The karma power locked panel
 * lies over the instant karma dialog and changes only the current id. Initialize must run first,
 * because every HUD dialog goes through refs.
 */
using System.Collections.Generic;
using UnityEngine;

// The HUD's dialogs, over pUIHudDialogReferences: one open at a time behind the blocker, the others queued;
// and the shop's purchase messages, over the permanent UI (AppstateHelper).
public static class cHudDialogs
{
	/// <summary>
	/// Set by Show, CloseDialog and the karma power locked pair; the Hide and Close methods check
	/// it so that each closes only its own dialog.
	/// </summary>
	public static mHudDialogs.DialogId currentDialogId = mHudDialogs.DialogId.none;
	/// <summary>
	/// True from Show until CloseDialog; while it is set, new requests go to the queue.
	/// </summary>
	public static bool dialogBusy;
	public static bool isOfferDialogBeingShown;

	private static pUIHudDialogReferences refs;
	private static GameObject currentGroup;
	/// <summary>
	/// Waiting requests in the order they were asked for; OpenQuedDlgIfAny takes the first.
	/// </summary>
	private static readonly List<mHudDialogs> queue = new List<mHudDialogs>();

	/// <summary>
	/// Resets the open-dialog state but keeps the queue.
	/// </summary>
	public static void Initialize()
	{
		refs = GameObject.Find( "UIHudDialogReferences" ).GetComponent<pUIHudDialogReferences>();
		dialogBusy = false;
		currentDialogId = mHudDialogs.DialogId.none;
		currentGroup = null;
		NGUITools.SetActive( refs.dialogBlocker, false );
	}

	private static void Show( mHudDialogs.DialogId id, GameObject group )
	{
		if ( dialogBusy )
		{
			// A request for the dialog already open is dropped; any other id is appended, even one
			// already waiting in the queue.
			if ( id != currentDialogId ) queue.Add( new mHudDialogs( id, group ) );
			return;
		}
		dialogBusy = true;
		currentDialogId = id;
		currentGroup = group;
		NGUITools.SetActive( refs.dialogBlocker, true );
		NGUITools.SetActive( group, true );
	}

	public static void CloseDialog()
	{
		if ( currentGroup != null ) NGUITools.SetActive( currentGroup, false );
		NGUITools.SetActive( refs.dialogBlocker, false );
		currentGroup = null;
		dialogBusy = false;
		currentDialogId = mHudDialogs.DialogId.none;
		isOfferDialogBeingShown = false;
		// Runs after the state is cleared, so the next queued dialog finds the slot free and opens
		// at once.
		OpenQuedDlgIfAny();
	}

	public static void OpenQuedDlgIfAny()
	{
		if ( dialogBusy || queue.Count == 0 ) return;
		mHudDialogs next = queue[0];
		queue.RemoveAt( 0 );
		Show( next.id, next.group );
	}

	/// <summary>Drops the queued dialogs of this kind.</summary>
	public static void CancelDialogType( mHudDialogs.DialogId id )
	{
		// Only queued requests are dropped, and a dialog of this id that is already open stays
		// open; cancelling the hall of fame login also sets the prefs' login-cancelled flag.
		queue.RemoveAll( d => d.id == id );
		if ( id == mHudDialogs.DialogId.hallofFameLogin ) cMasterPrefs.Instance.LoginDialogCanceled = true;
	}

	public static void ShowWelcomeBackDialog( int earnedCoins, int spinTokens )
	{
		refs.earnedCoins.text = earnedCoins.ToString();
		refs.level.text = cMasterPrefs.Instance.Level.ToString();
		refs.currentCoins.text = cMasterPrefs.Instance.Coins.ToString();
		refs.xpToNextLevel.text = cData.GetXPToNextLevel().ToString();
		refs.regenLimit.text = cData.GetRegenMax().ToString();
		refs.bucksWelcomeBack.text = cMasterPrefs.Instance.Dollars.ToString();
		refs.goldbarsWelcomeBack.text = cMasterPrefs.Instance.GoldBars.ToString();
		refs.spinCountLbl.text = spinTokens.ToString();
		NGUITools.SetActive( refs.spin_reward, spinTokens > 0 );
		NGUITools.SetActive( refs.spin_no_reward, spinTokens == 0 );
		Show( mHudDialogs.DialogId.welcomeBack, refs.welcomeDialogGroup );
	}

	/// <summary>Shows the new level and draws its two rewards (spawned by the dialog's OK).</summary>
	public static void ShowLevelUpDialog( int level )
	{
		refs.lblLevel.text = level.ToString();
		refs.offlineRegen.text = cData.GetOfflineRegenRate().ToString();
		refs.regenMax.text = cData.GetRegenMax().ToString();
		for ( int i = 0; i < gSimulation.levelupRewards.Length; i++ )
		{
			mlevelupReward reward = new mlevelupReward();
			// Random.Range with ints excludes its upper bound, so the reward type is 0 to 3 and
			// the chip id is 1 to 10.
			reward.rewardType = (mlevelupReward.RewardType)Random.Range( 0, 4 );
			reward.chipId = Random.Range( 1, 11 );
			gSimulation.levelupRewards[i] = reward;
			// Index 0 drives the first reward's widgets; every other index drives the second
			// reward's.
			bool first = i == 0;
			NGUITools.SetActive( first ? refs.reward1Potion : refs.reward2Potion, reward.rewardType == mlevelupReward.RewardType.potion );
			NGUITools.SetActive( first ? refs.reward1Coin : refs.reward2Coin, reward.rewardType == mlevelupReward.RewardType.coins25 );
			NGUITools.SetActive( first ? refs.reward1Token : refs.reward2Token, reward.rewardType == mlevelupReward.RewardType.token );
			UISprite chip = first ? refs.reward1Chip : refs.reward2Chip;
			NGUITools.SetActive( chip.gameObject, reward.rewardType == mlevelupReward.RewardType.chips );
			// The chip sprite name is set whatever the type, though its object shows only for
			// chips; chip 3 gives prize_jungle_3_0.
			chip.spriteName = "prize_jungle_" + reward.chipId + "_0";
		}
		Show( mHudDialogs.DialogId.levelUp, refs.dlgLevelUpGroup );
	}

	public static void ShowNeedCoinsDialog() { Show( mHudDialogs.DialogId.needCoins, refs.dlgNeedCoinsGroup ); }
	public static void ShowZombieDialog() { Show( mHudDialogs.DialogId.zombie, refs.dlgZombieGroup ); }
	public static void ShowExitGameDialog() { Show( mHudDialogs.DialogId.exitGame, refs.exitGameDlgGroup ); }
	public static void ShowHallOfFameLoginDialog() { Show( mHudDialogs.DialogId.hallofFameLogin, refs.hallOfFameLoginDlgGroup ); }
	public static void ShowLeaderboardNotAvailableDlg() { Show( mHudDialogs.DialogId.leaderboardNotAvailable, refs.leaderboardDlgGroup ); }
	public static void ShowInternetRequiredDlg() { Show( mHudDialogs.DialogId.internetRequired, refs.internetAvailableDlgGroup ); }
	/// <summary>The event prize was banked: its dialog starts anew (the choice of coins or gold bars) when it opens.</summary>
	public static void ShowEventRewardsCollectDialog()
	{
		refs.EventRewardDlg.GetComponent<cEventRewardBankDlg>().InitializeDlg();
		// Hidden after the reset so that it stays out of view while queued; Show activates it when
		// its turn comes.
		NGUITools.SetActive( refs.EventRewardDlg, false );
		Show( mHudDialogs.DialogId.eventReward, refs.EventRewardDlg );
	}
	public static void ShowChangeUpcomingDialog()
	{
		Show( mHudDialogs.DialogId.changeUpcomingPrize, refs.changeUpcomingPrizeDlg );
		// The dialog's own Show runs whether it opened now or was queued.
		refs.changeUpcomingPrizeDlg.GetComponent<cuUpcomingPrize>().Show();
	}
	public static void HideChangeUpcomingDialog() { if ( currentDialogId == mHudDialogs.DialogId.changeUpcomingPrize ) CloseDialog(); }

	public static void showNeedPotionDialog()
	{
		// Closing instant karma first (even with its locked panel over it) frees the slot, so the
		// potion dialog opens instead of queueing, unless CloseDialog has just opened a queued
		// one.
		CloseInstantKarmaDialog();
		NGUITools.SetActive( refs.needKarmaPotionDlgBlocker, true );
		Show( mHudDialogs.DialogId.needKarmaPotion, refs.needPotionDlgGroup );
	}

	public static void ShowInstantKarmaDialog()
	{
		refs.instantKarmaCount.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
		bool tornadoUnlocked = cQuestData.IsCardRevealed( 4 );
		NGUITools.SetActive( refs.tornadoLockBtn, !tornadoUnlocked );
		NGUITools.SetActive( refs.tornadoUnLockBtn, tornadoUnlocked );
		NGUITools.SetActive( refs.instantKarmaDlgBlocker, true );
		UpdateKarmaDlgBuyBtn();
		Show( mHudDialogs.DialogId.instantKarma, refs.instantKarmaDialogGroup );
	}

	public static void CloseInstantKarmaDialog()
	{
		NGUITools.SetActive( refs.instantKarmaDlgBlocker, false );
		// This must come before the check: it turns a karmaPowerLocked id back into instantKarma,
		// so the check below matches and the dialog closes.
		CloseKarmaPowerLockedDialog();
		if ( currentDialogId == mHudDialogs.DialogId.instantKarma ) CloseDialog();
	}

	/// <summary>The instant karma dialog offers to buy potions when the player has none.</summary>
	public static void UpdateKarmaDlgBuyBtn()
	{
		if ( refs == null ) return;
		int count = cMasterPrefs.Instance.InstantKarmaCount;
		refs.instantKarmaCount.text = count.ToString();
		NGUITools.SetActive( refs.instantKarmaBuyBtn, count == 0 );
		NGUITools.SetActive( refs.instantKarmaDlgCount, count > 0 );
	}

	/// <summary>Shown over the instant karma dialog, which closes with it.</summary>
	public static void ShowKarmaPowerLockedDialog()
	{
		NGUITools.SetActive( refs.instantKarmaPowerLockedDialogGroup, true );
		// Bypasses Show: dialogBusy stays as the instant karma dialog set it, and only the id
		// changes.
		currentDialogId = mHudDialogs.DialogId.karmaPowerLocked;
	}

	public static void CloseKarmaPowerLockedDialog()
	{
		NGUITools.SetActive( refs.instantKarmaPowerLockedDialogGroup, false );
		// Restores the instant karma id so that CloseInstantKarmaDialog and HideX-style checks
		// still match it.
		if ( currentDialogId == mHudDialogs.DialogId.karmaPowerLocked ) currentDialogId = mHudDialogs.DialogId.instantKarma;
	}

	public static void ShowFbRetrieveDialog( int level )
	{
		refs.fbRetriveLevel.text = level.ToString();
		Show( mHudDialogs.DialogId.fbRetrieve, refs.fbRetriveDlgGroup );
	}

	public static void ShowFBLoadingDialog()
	{
		refs.fbErrorTitle.text = "Facebook";
		refs.fbError.text = "Connecting...";
		NGUITools.SetActive( refs.fbDlgLoadingAnim, true );
		NGUITools.SetActive( refs.fbDlgOKBtn, false );
		Show( mHudDialogs.DialogId.fbMessage, refs.fbLoadinglgGroup );
	}

	public static void ShowFBErrorDialog( string message, string title )
	{
		// Loading and error share one group and one id. An error asked for while loading is open
		// is not queued, because the id matches, but its labels and buttons have already been
		// changed, so the open dialog turns into the error in place.
		refs.fbErrorTitle.text = title;
		refs.fbError.text = message;
		NGUITools.SetActive( refs.fbDlgLoadingAnim, false );
		NGUITools.SetActive( refs.fbDlgOKBtn, true );
		Show( mHudDialogs.DialogId.fbMessage, refs.fbLoadinglgGroup );
	}

	public static void CloseFBDlg()
	{
		// Also drops waiting loading or error requests, so none of them reopens after the close.
		queue.RemoveAll( d => d.id == mHudDialogs.DialogId.fbMessage );
		if ( currentDialogId == mHudDialogs.DialogId.fbMessage ) CloseDialog();
	}

	public static void ShowSpecialOfferDialog()
	{
		Show( mHudDialogs.DialogId.specialOffer, refs.specialOfferDlgGroup );
		// True only when the offer really opened; a queued offer leaves the flag as it was.
		isOfferDialogBeingShown = currentDialogId == mHudDialogs.DialogId.specialOffer;
	}

	public static void HideSpecialOfferDialog()
	{
		// Closes either offer, so both Hide methods behave the same.
		if ( currentDialogId == mHudDialogs.DialogId.specialOffer || currentDialogId == mHudDialogs.DialogId.bumperOffer ) CloseDialog();
	}

	public static void ShowBumperOfferDialog()
	{
		Show( mHudDialogs.DialogId.bumperOffer, refs.bumperOfferDlgGroup );
		isOfferDialogBeingShown = currentDialogId == mHudDialogs.DialogId.bumperOffer;
	}

	public static void HideBumperOfferDialog() { HideSpecialOfferDialog(); }

	// the shop's purchase messages, on the permanent UI
	private static AppstateHelper Permanent { get { return GameObject.Find( "permanentUI" ).GetComponent<AppstateHelper>(); } }

	/// <summary>
	/// Permanent finds permanentUI by name on each use; these methods only toggle the shop blocker,
	/// outside the HUD queue.
	/// </summary>
	public static void EnableWaiter() { NGUITools.SetActive( Permanent.shopDlgBlocker, true ); }
	public static void DisableWaiter() { NGUITools.SetActive( Permanent.shopDlgBlocker, false ); }

	private static void ShowPurchaseMessage( GameObject text )
	{
		AppstateHelper p = Permanent;
		NGUITools.SetActive( p.shopDlgBlocker, true );
		NGUITools.SetActive( p.purchaseDlgGroup, true );
		// Of the four texts, only the given one stays active.
		foreach ( GameObject t in new[] { p.purchaseTxtError, p.purchaseTxtInternet, p.purchaseTxtSettings, p.purchaseTxtLoginGoogle } )
			NGUITools.SetActive( t, t == text );
	}

	public static void ShowErrorDialog() { ShowPurchaseMessage( Permanent.purchaseTxtError ); }
	public static void ShowNetworkDialog() { ShowPurchaseMessage( Permanent.purchaseTxtInternet ); }
	public static void ShowEnableIOSPaymentsDialog() { ShowPurchaseMessage( Permanent.purchaseTxtSettings ); }
	public static void ShowGoogleLoginError() { ShowPurchaseMessage( Permanent.purchaseTxtLoginGoogle ); }

	public static void ClosePurchaseDialog()
	{
		AppstateHelper p = Permanent;
		NGUITools.SetActive( p.purchaseDlgGroup, false );
		NGUITools.SetActive( p.shopDlgBlocker, false );
	}

	public static void ShowVideoNotAvailableDlg()
	{
		AppstateHelper p = Permanent;
		NGUITools.SetActive( p.freeShopDlgBlocker, true );
		NGUITools.SetActive( p.FreeShopAdsNotAvailableDlgGrp, true );
	}

	/// <summary>
	/// Shows the same panel as an unavailable video.
	/// </summary>
	public static void ShowRewardNotAvailableDlg() { ShowVideoNotAvailableDlg(); }
}
