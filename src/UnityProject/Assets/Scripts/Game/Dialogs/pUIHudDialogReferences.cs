/*
 * Holds references to the HUD's dialogs, labels and buttons, assigned in the inspector. It has no
 * logic, so other code reads these fields to show, hide and fill the dialogs. Every field is
 * public, and one left unassigned in the editor is null at runtime.
 */
using UnityEngine;



public class pUIHudDialogReferences : MonoBehaviour {

	
	public GameObject recipeCoin;
	public UILabel chipName;
	public GameObject dlgZombieGroup;
	public GameObject dlgLevelUpGroup;
	public UILabel lblLevel;
	public UILabel offlineRegen;
	public UILabel regenMax;
	/// <summary>
	/// Two parallel reward sets, one per reward slot. Each set has potion, coin and token objects
	/// plus a chip sprite.
	/// </summary>
	public GameObject reward1Potion;
	public GameObject reward1Coin;
	public GameObject reward1Token;
	public UISprite reward1Chip;
	public GameObject reward2Potion;
	public GameObject reward2Coin;
	public GameObject reward2Token;
	public UISprite reward2Chip;
	
	public GameObject dlgNeedCoinsGroup;
	public GameObject welcomeDialogGroup;
	
	/// <summary>
	/// Labels grouped with the welcome-back dialog group and its bucks and gold bar labels.
	/// </summary>
	public UILabel earnedCoins;
	public UILabel level;
	public UILabel currentCoins;
	public UILabel xpToNextLevel;
	public UILabel regenLimit;
    public UILabel bucksWelcomeBack;
	public UILabel goldbarsWelcomeBack;
	
	/// <summary>
	/// Two alternative objects, for a spin that gives a reward and one that does not.
	/// </summary>
	public GameObject spin_reward;
	public GameObject spin_no_reward;

	public UILabel spinCountLbl;

	public GameObject eventAward;

	public GameObject dialogBlocker;
	public GameObject updateDialogGroup;
	public GameObject instantKarmaDialogGroup;
    public GameObject tornadoLockBtn;
    public GameObject tornadoUnLockBtn;

	/// <summary>
	/// Count label, one button per instant power, a buy button and a count badge for the instant
	/// karma dialog.
	/// </summary>
	public UILabel instantKarmaCount;
	public GameObject instantKarmaCannonBtn;
	public GameObject instantKarmaShieldBtn;
	public GameObject instantCoinQuakeBtn;
	public GameObject instantTornadoBtn;
	public GameObject instantKarmaDozerBtn;
	public GameObject instantKarmaBuyBtn;
	public GameObject instantKarmaDlgCount;

	public GameObject instantKarmaDlgBlocker;
	
	public GameObject instantKarmaPowerLockedDialogGroup;
    public GameObject exitGameDlgGroup;
	public GameObject needPotionDlgGroup;
    public GameObject leaderboardDlgGroup;
    public GameObject internetAvailableDlgGroup;
    public GameObject freeShopDlgBlocker;
    public GameObject hallOfFameLoginDlgGroup;
    
    public GameObject needKarmaPotionDlgBlocker;

    public GameObject menuDlgGroup;
    /// <summary>
    /// A pMenuRefs component reference, not a GameObject.
    /// </summary>
    public pMenuRefs MenuRefs;
    /// <summary>
    /// Objects for the Facebook retrieve and loading dialogs: level, error and title labels, an OK
    /// button, a loading animation and the retrieve button.
    /// </summary>
    public GameObject fbRetriveDlgGroup;
    public UILabel fbRetriveLevel;
    public GameObject fbLoadinglgGroup;
    public UILabel fbError;
    public UILabel fbErrorTitle;
    public GameObject fbDlgOKBtn;
    public GameObject fbDlgLoadingAnim;
    public GameObject retrieveBtn;
	public GameObject EventRewardDlg;
	public GameObject specialOfferDlgGroup;
	public GameObject bumperOfferDlgGroup;
	public GameObject changeUpcomingPrizeDlg;
}
