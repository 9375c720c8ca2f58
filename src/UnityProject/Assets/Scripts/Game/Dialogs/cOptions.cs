/*
 * Drives the options screen from cMasterPrefs. OnOpen finds the scene's references, shows the
 * version, picks the ocean or jungle header and hides the dialogs, then draws the toggle buttons.
 * Each toggle sets one preference and calls Save, which writes the prefs to disk and redraws the
 * buttons. refs is set only in OnOpen, so the dialog methods expect the screen to have been
 * opened.
 */
using UnityEngine;

// The options screen: sound, music, notifications and vibration on or off (kept in cMasterPrefs), help and
// feedback links, the stats dialog and what's new.
public static class cOptions
{
	/// <summary>
	/// Stays null until OnOpen has run.
	/// </summary>
	private static pUIOptionReferences refs;

	/// <summary>Applies the saved settings.</summary>
	public static void Initialize()
	{
		cAudio.UpdateMusic();
	}

	public static void OnOpen( GameObject sceneGroup )
	{
		refs = GameObject.Find( "UIOptionReferences" ).GetComponent<pUIOptionReferences>();
		refs.lblVersion.text = gSimulation.releaseVersion;
		refs.currentVersion.text = gSimulation.releaseVersion;
		bool ocean = cTable.IsOceanTable();
		NGUITools.SetActive( refs.oceanHeaderFooterParent, ocean );
		NGUITools.SetActive( refs.jungleHeaderFooterParent, !ocean );
		NGUITools.SetActive( refs.dialogGroup, false );
		NGUITools.SetActive( refs.dialogBlocker, false );
		NGUITools.SetActive( refs.whatsNewDialogGroup, false );
		UpdateButtons();
		// Marks the opening finished and removes the loading view only after the screen is set up.
		cUI.openingUI = false;
		cLoadingView.Hide();
	}

	private static void UpdateButtons()
	{
		// Save can run before the screen is opened; then only the prefs change and there are no
		// buttons to redraw.
		if ( refs == null ) return;
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// Each setting has an on and an off button, and only the one matching the current value is
		// shown; vibration instead shows a red strip while it is off.
		NGUITools.SetActive( refs.btnSoundOn, prefs.AfxSoundOn );
		NGUITools.SetActive( refs.btnSoundOff, !prefs.AfxSoundOn );
		NGUITools.SetActive( refs.btnMusicOn, prefs.MusicOn );
		NGUITools.SetActive( refs.btnMusicOff, !prefs.MusicOn );
		NGUITools.SetActive( refs.btnNotificationsOn, prefs.NotificationsOn );
		NGUITools.SetActive( refs.btnNotifcationsOff, !prefs.NotificationsOn );
		NGUITools.SetActive( refs.vibrationRedStrip, !prefs.VibrationOn );
	}

	private static void Save()
	{
		cMasterPrefs.Instance.WriteToDisk();
		UpdateButtons();
	}

	public static void SoundOn() { cMasterPrefs.Instance.AfxSoundOn = true; Save(); }
	public static void SoundOff() { cMasterPrefs.Instance.AfxSoundOn = false; Save(); }
	/// <summary>
	/// The music is updated from the new value right away, before the prefs are written.
	/// </summary>
	public static void MusicOn() { cMasterPrefs.Instance.MusicOn = true; cAudio.UpdateMusic(); Save(); }
	public static void MusicOff() { cMasterPrefs.Instance.MusicOn = false; cAudio.UpdateMusic(); Save(); }
	public static void NotificationsOn() { cMasterPrefs.Instance.NotificationsOn = true; Save(); }
	public static void NotificationsOff() { cMasterPrefs.Instance.NotificationsOn = false; Save(); }
	/// <summary>
	/// Vibration has a single button, so it flips the value instead of setting it.
	/// </summary>
	public static void ToggleVibration() { cMasterPrefs.Instance.VibrationOn = !cMasterPrefs.Instance.VibrationOn; Save(); }

	/// <summary>The table's powers shake the device, when the player has vibration on.</summary>
	public static void Vibrate()
	{
		if ( cMasterPrefs.Instance.VibrationOn ) Handheld.Vibrate();
	}

	public static void GotoHelp() { Application.OpenURL( gSimulation.helpURL ); }

	/// <summary>A support mail with the version, system, platform, device and level filled in.</summary>
	public static void SendFeedback()
	{
		Application.OpenURL( cUtils.FillSupportMail( gSimulation.supportMailTo ) );
	}

	public static void ShowStatsDialog( mWelcomeBackDialogInfo info )
	{
		refs.level.text = info.level.ToString();
		refs.currentCoins.text = info.currentCoins.ToString();
		refs.xpToNextLevel.text = info.xpToNextLevel.ToString();
		refs.regenLimit.text = info.regenLimit.ToString();
		// playRegenTime is in seconds, split into minutes and seconds: 150 gives 2 and 30.
		refs.OfflineRegenMin.text = ( info.playRegenTime / 60 ).ToString();
		refs.OfflineRegenSec.text = ( info.playRegenTime % 60 ).ToString();
		refs.OfflineRegenLabel.text = info.offlineRegenTime + " coins an hour";
		// The seconds label shows only with a remainder, so 120 shows just the 2 minutes.
		NGUITools.SetActive( refs.SecLabelGrp, info.playRegenTime % 60 != 0 );
		// The blocker goes up with the dialog.
		NGUITools.SetActive( refs.dialogBlocker, true );
		NGUITools.SetActive( refs.dialogGroup, true );
	}

	public static void ShowWhatsNewDialog()
	{
		NGUITools.SetActive( refs.dialogBlocker, true );
		NGUITools.SetActive( refs.whatsNewDialogGroup, true );
		NGUITools.SetActive( refs.whatsNewDialogDetail, true );
	}

	public static void CloseWhatsNewDialog()
	{
		// Closing hides the group and the blocker; whatsNewDialogDetail is left active.
		NGUITools.SetActive( refs.whatsNewDialogGroup, false );
		NGUITools.SetActive( refs.dialogBlocker, false );
	}
}
