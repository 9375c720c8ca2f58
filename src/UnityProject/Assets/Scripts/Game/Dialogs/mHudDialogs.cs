using UnityEngine;

// A HUD dialog: which one it is and its group of widgets; a dialog asked for while another is open waits in
// cHudDialogs' queue.
public class mHudDialogs
{
	public enum DialogId
	{
		none,
		welcomeBack,
		levelUp,
		freeSpinToken,
		updateAvailable,
		needCoins,
		needKarmaPotion,
		instantKarma,
		karmaPowerLocked,
		zombie,
		exitGame,
		hallofFameLogin,
		leaderboardNotAvailable,
		internetRequired,
		fbRetrieve,
		fbMessage,
		saveState,
		eventReward,
		specialOffer,
		bumperOffer,
		changeUpcomingPrize,
	}

	public DialogId id;
	public GameObject group;

	public mHudDialogs( DialogId id, GameObject group )
	{
		this.id = id;
		this.group = group;
	}
}
