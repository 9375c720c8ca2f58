using UnityEngine;

// The menu dialog of the HUD: the player's profile (signed in with Facebook or not), the retrieve button when
// the server holds a further state, a banner that points at an upgrade ready in the lab, and the like/rate
// banner.
public static class cMainMenu
{
	public static UpgradeType tabToOpen = UpgradeType.Chip;
	public static int idToFocus = 1;
	public static bool shouldShowRetrieveBtn;
	public static int usersServerLevel;

	private static pUIHudDialogReferences Dialogs { get { return GameObject.Find( "UIHudDialogReferences" ).GetComponent<pUIHudDialogReferences>(); } }

	public static void ShowMenuDialog()
	{
		pUIHudDialogReferences dialogs = Dialogs;
		gSimulation.isMenuOpened = true;
		NGUITools.SetActive( dialogs.menuDlgGroup, true );
		bool signedIn = cFBStateManager.IsUserLoggedIn();
		dialogs.MenuRefs.userName.text = signedIn && !string.IsNullOrEmpty( gSimulation.fbUserName ) ? gSimulation.fbUserName : "Guest";
		dialogs.MenuRefs.userLevel.text = cMasterPrefs.Instance.Level.ToString();
		NGUITools.SetActive( dialogs.MenuRefs.fbLoginBtn, !signedIn );
		UpdateLabBanner( dialogs.MenuRefs );
		UpdateBottomBanner();
		UpdateRetrieveBtn();
	}

	public static void CloseMenuDialog()
	{
		gSimulation.isMenuOpened = false;
		NGUITools.SetActive( Dialogs.menuDlgGroup, false );
	}

	public static void ShowUserProfile() { NGUITools.SetActive( Dialogs.MenuRefs.profileGroup, true ); }
	public static void HideUserProfile() { NGUITools.SetActive( Dialogs.MenuRefs.profileGroup, false ); }

	/// <summary>The like banner until the player liked the Facebook page, then the rate banner.</summary>
	public static void UpdateBottomBanner()
	{
		pMenuRefs refs = Dialogs.MenuRefs;
		NGUITools.SetActive( refs.likeFbBanner, !cMasterPrefs.Instance.UserLikedUsOnFb );
		NGUITools.SetActive( refs.rateUsBanner, cMasterPrefs.Instance.UserLikedUsOnFb && !cMasterPrefs.Instance.ReviewDialogAccepted );
	}

	public static void UpdateRetrieveBtn()
	{
		NGUITools.SetActive( Dialogs.retrieveBtn, shouldShowRetrieveBtn );
	}

	// the first upgrade that can be researched now, coin chips first
	private static void UpdateLabBanner( pMenuRefs refs )
	{
		foreach ( UpgradeType type in new[] { UpgradeType.Chip, UpgradeType.Special } )
			for ( int id = 1; id <= ( type == UpgradeType.Chip ? 10 : 4 ); id++ )
				if ( cUpgradesData.IsUpgradeReady( type, id ) )
				{
					tabToOpen = type;
					idToFocus = id;
					refs.labBannerText.text = cData.GetNameStringForId( id - 1, type ) + " can be upgraded!";
					NGUITools.SetActive( refs.labBanner, true );
					return;
				}
		NGUITools.SetActive( refs.labBanner, false );
	}
}
