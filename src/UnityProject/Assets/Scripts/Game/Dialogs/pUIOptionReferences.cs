/*
 * Holds references for the options screen, assigned in the inspector: on/off button pairs, version
 * labels, stat and offline regen labels, button backgrounds, themed header-footers and glow
 * sprites. It has no logic of its own.
 */
using UnityEngine;

public class pUIOptionReferences : MonoBehaviour {
	
    /// <summary>
    /// Paired on/off buttons for sound, music and notifications. Other code toggles which button of
    /// each pair is active.
    /// </summary>
    public GameObject btnSoundOn;
    public GameObject btnSoundOff;

    public GameObject btnMusicOn;
    public GameObject btnMusicOff;

    public GameObject btnNotificationsOn;
    public GameObject btnNotifcationsOff;

    public GameObject vibrationRedStrip;
	
	public UILabel lblVersion;
	
	public GameObject dialogGroup;
    public GameObject whatsNewDialogGroup;
    public GameObject whatsNewDialogDetail;
    public UILabel currentVersion;
	
	public GameObject dialogBlocker;
	
	public UILabel level;
	public UILabel currentCoins;
	public UILabel xpToNextLevel;
	public UILabel regenLimit;

    /// <summary>
    /// Offline regen is shown through separate minute and second labels.
    /// </summary>
    public UILabel OfflineRegenMin;
    public UILabel OfflineRegenSec;
    public UILabel OfflineRegenLabel;
    public GameObject SecLabelGrp;

    public UISprite feedbackBtnBg;
    public UISprite helpBtnBg;
    public UISprite whatsnewBtnBg;

    /// <summary>
    /// One header-footer parent per theme.
    /// </summary>
    public GameObject oceanHeaderFooterParent;
    public GameObject jungleHeaderFooterParent;

    public GameObject backBtn;

    public Camera bgCamera;
    public UISprite menuGlowL;
    public UISprite menuGlowR;

}
