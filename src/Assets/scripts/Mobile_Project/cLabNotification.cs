/*
 * Shows one sliding notification at a time for upgrade starts and completions and for currency
 * offers, queueing the rest. ShowNotification packs a request into a NotificationQ and either
 * starts the StartNotification coroutine or, while notificationBusy is set, appends it to the
 * queue; each run slides the panel in, holds it, slides it out and then starts the next queued
 * item. Initialize has to run first, since the references it sets are used without null checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Debug = DebugUtility.Debug;

public static class cLabNotification
{
    public static GameObject uiLabNotification = null;
    public static pLabNotifications refs = null;
    public static pUICommonReferences commonRefs = null;
    /// <summary>
    /// Set from the first line of a running StartNotification until after its slide-out wait; while
    /// true, new requests wait in queue.
    /// </summary>
    public static bool notificationBusy = false;
    public static List<NotificationQ> queue = new List<NotificationQ>();
    /// <summary>
    /// Holds refs.tween while an offer notification swaps in its own tween, so the end of the
    /// coroutine can put the original back.
    /// </summary>
    private static TweenPosition tempTween = null;
    public static AppstateHelper permanentRefs;
	
    // for extra notifications
    public static string[] coinNames = { "BONUS\nCHIP", "XP CHIP", "MAD\nMAGNET", "KARMA\nCHIP", "BLITZ CHIP", "COMET\nCHIP", "PORTAL\nCHIP", "PRIZE CHIP", "BUCK CHIP", "JOKER\nCHIP"};
    public static string[] karmaNames = { "COIN\nSHIELD", "COIN\nQUAKE", "MEGA\nDOZER", "COIN\nCANNON", "COIN\nTORNADO", "MONKEY\nDRUM", "PIGMY\nAMBUSH", "JUNGLE\nDOZER", "JUNGLE\nFENCE","SPIRIT\nCALL"};
    public static string[] specialNames = { "COIN\nREGEN", "REGEN MAX", "PRIZE LUCK", "CHIPS\nLUCK"};

	/// <summary>
	/// Values stored in NotificationQ.offerType; showOfferNotification maps each OfferType to one
	/// of them and StartNotification compares against them to pick which offer counter to show.
	/// </summary>
	public static int kOfferTypeCoins = 1;
	public static int kOfferTypeBucks = 2;
	public static int kOfferTypeTokens = 3;

    public enum OfferType { coins, bucks, tokens };

    /// <summary>
    /// Only half the fields are filled per item: offer items set isOfferNotification, offerType and
    /// offerCount, upgrade items set the rest, and the other half keeps default values.
    /// </summary>
    public struct NotificationQ
    {
        public int upgradeId;
        public int level;
        public bool upgradeStarted;
        public UpgradeType type;
        public bool instant;

        //Used For Extra Notifications
        public int offerCount;
		public int offerType;
        public bool isOfferNotification;
    }


    public static void Initialize()
    {
        permanentRefs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
        uiLabNotification = permanentRefs.uiLabNotification;
        refs = uiLabNotification.GetComponent<pLabNotifications>();
    }


    public static void ShowNotification( UpgradeType type, int upgradeId, int level, bool upgradeStarted, bool instant = false, bool isOfferNotification = false,int count = 1,int offerType = 1 )
    {
        NotificationQ item;
        item = new NotificationQ();

        if (isOfferNotification)
        {
            Debug.Log("show offer notification called.........."+isOfferNotification);
            item.isOfferNotification = isOfferNotification;
            item.offerType = offerType;
            item.offerCount = count;

        }
        else
        {
            item.upgradeId = upgradeId;
            item.level = level;
            item.upgradeStarted = upgradeStarted;
            item.type = type;
            item.instant = instant;

        }

        if (notificationBusy)
        {
            queue.Add(item);
        }
        else
        {
            // This run is hosted on the permanent UI helper set by Initialize; queued items are
            // later started on the notification panel's own component.
            permanentRefs.StartCoroutine(StartNotification(item));
        }
    }
	

    //For Extra Notification
    public static void showOfferNotification( int count, OfferType type)
    {
        // The notification is requested before labels refresh, and only the screen active at that
        // moment has its coin, bucks or token display updated.
        Debug.Log("Updating labels after notification. Count="+count+" type="+type);

		if( type == OfferType.coins )
        {
            Debug.Log("Type coins");
            ShowNotification(UpgradeType.Chip, 0, 0, false, false, true, count, kOfferTypeCoins );
            if ( cUI.activeId == cUI.UI.mainMenu )
			{
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
            else if ( cUI.activeId == cUI.UI.shop )
			{
                cShop.RefreshLabels();
			}
        }
		if( type == OfferType.bucks )
        {
            Debug.Log("Type bucks");
            ShowNotification(UpgradeType.Chip, 0, 0, false, false, true, count, kOfferTypeBucks );
            if( cUI.activeId == cUI.UI.shop)
			{
				cShop.RefreshLabels();
			}
			else if( cUI.activeId == cUI.UI.coinLab)
			{
				cCoinLab.RefreshBucks();
			}
		}
		if( type == OfferType.tokens)
        {
            ShowNotification(UpgradeType.Chip, 0, 0, false, false, true, count, kOfferTypeTokens );
            Debug.Log("Type tokens");

            if (cUI.activeId == cUI.UI.shop)
            {
                cShop.RefreshLabels();
            }

            else if (cUI.activeId == cUI.UI.grandWheel)
            {
                cWheel.RefreshTokenDisplay();
            }
		}
    }

    private static IEnumerator StartNotification( NotificationQ item )
    {
        NGUITools.SetActive(uiLabNotification, true);
        notificationBusy = true;

        if (item.isOfferNotification)
        {
            NGUITools.SetActive(refs.offer_slide, true);
            cAudio.PlaySound(cAudio.Sound.upgradeStarted);

            // The offer path hides the upgrade tween's object and points refs.tween at the offer
            // tween, so the shared slide code below moves the offer panel.
            NGUITools.SetActive(refs.tween.gameObject, false);
            tempTween = refs.tween;
            refs.tween = refs.tweenOfferNotification;

            NGUITools.SetActiveSelf(refs.coinsOffer, false);
            NGUITools.SetActiveSelf(refs.bucksOffer, false);
            NGUITools.SetActiveSelf(refs.spinTokenOffer, false);

            if ( item.offerType == kOfferTypeCoins)
            {
                refs.coinsCount.text = item.offerCount.ToString();
                NGUITools.SetActiveSelf(refs.coinsOffer, true);

            }
            else if (item.offerType == kOfferTypeBucks)
            {
                refs.bucksCount.text = item.offerCount.ToString();
                NGUITools.SetActiveSelf(refs.bucksOffer, true);
            }
            else if (item.offerType == kOfferTypeTokens)
            {
                refs.tokenCount.text = item.offerCount.ToString();
                NGUITools.SetActiveSelf(refs.spinTokenOffer, true);
            }
            else
            {
                Debug.Log("Invalid offer type");
            }
        }
        else
        {
            // Saving the current tween here too makes the restore at the end leave it unchanged
            // for upgrade items.
            tempTween = refs.tween;
            NGUITools.SetActive(refs.tweenOfferNotification.gameObject, false);
            NGUITools.SetActive(refs.tween.gameObject, true);
            if (item.upgradeStarted)
            {
                NGUITools.SetActive(refs.bgStarted, true);
                NGUITools.SetActive(refs.bgCompleted, false);
                cAudio.PlaySound(cAudio.Sound.upgradeStarted);
            }
            else
            {
                NGUITools.SetActive(refs.bgStarted, false);
                NGUITools.SetActive(refs.bgCompleted, true);
                cAudio.PlaySound(cAudio.Sound.upgradeComplete);
            }

            refs.level.text = item.level.ToString();

            // All icons are hidden first so one left on by an earlier notification does not show
            // beside the new one.
            for (int i = 0; i < refs.iconCoins.Length; i++)
            {
                NGUITools.SetActive(refs.iconCoins[i], false);
            }
            for (int i = 0; i < refs.iconKarma.Length; i++)
            {
                NGUITools.SetActive(refs.iconKarma[i], false);
            }
            for (int i = 0; i < refs.iconSpeical.Length; i++)
            {
                NGUITools.SetActive(refs.iconSpeical[i], false);
            }

            // upgradeId starts at 1: a Karma item with id 3 picks karmaNames[2] and iconKarma[2];
            // any type other than Chip or Karma uses the special arrays.
            if (item.type == UpgradeType.Chip )
            {
                refs.title.text = coinNames[item.upgradeId - 1];
                NGUITools.SetActive(refs.iconCoins[item.upgradeId - 1], true);
            }
            else if (item.type == UpgradeType.Karma)
            {
                refs.title.text = karmaNames[item.upgradeId - 1];
                NGUITools.SetActive(refs.iconKarma[item.upgradeId - 1], true);
            }
            else
            {
                refs.title.text = specialNames[item.upgradeId - 1];
                NGUITools.SetActive(refs.iconSpeical[item.upgradeId - 1], true);
            }
        }
      

        // Slides the panel from y -570 up to -403, where it stays for the four-second wait.
        refs.tween.from.y = -570;
        refs.tween.to.y = -403;
        refs.tween.enabled = true;
        refs.tween.Reset();

        yield return new WaitForSeconds(4f);

        // The same tween runs the other way to hide the panel, and the one-second wait lets it
        // finish before the panel is deactivated.
        refs.tween.from.y = -403;
        refs.tween.to.y = -570;
        refs.tween.enabled = true;
        refs.tween.Reset();

        yield return new WaitForSeconds(1f);

        refs.tween = tempTween;
        NGUITools.SetActive(uiLabNotification, false);
        notificationBusy = false;

        // The next item comes from the front of the queue, so notifications show in request order;
        // starting it sets notificationBusy again before its first yield.
        if (queue.Count > 0)
        {
            NotificationQ nextItem = queue[0];
            NGUITools.SetActive(uiLabNotification, true);
            refs.StartCoroutine(StartNotification(nextItem));
            queue.RemoveAt(0);
        }
        cHud.UpdateQuestBtnCounter();
    }
}
