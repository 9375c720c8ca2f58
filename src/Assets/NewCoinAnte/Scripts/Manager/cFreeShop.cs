/*
 * Static entry points for the free-coins panel. Opening it preloads ads, logs an analytics event,
 * refreshes the shop labels and sets the banner. ShowVideo hands playback to the ads manager, and
 * the remaining methods handle video outcomes: a coin grant, or a dialog saying no video or reward
 * is available.
 */
using UnityEngine;

public static class cFreeShop
{
    const int coinRewards = 10;
    static bool flurryVideoAvailable;
    static bool adColonyVideoAvailable;
    const int otherRewards = 1;
    static RewardType rewardType;
    public enum RewardType
    {
        bucks,
        token,
        coin
    }

    static string flurryAdSpace = string.Empty;
    static cAdColony adColonyInstance;
    public static bool interstitialAdsRecieved;
    static cAdMobWp8Helper adMobHelper;
    const int kVideoSeenCoinsReward = 10;

    public static void OnOpen()
    {
        cAdsManager.Instance.PreLoadAds();
        cAnalyticsInterface.BankFree();
        cShop.RefreshLabels();
        // The default banner is shown only when no bundle is enabled in the shop.
        cShop.SetFreeShopDefaultBanner(!cShop.isBundleEnabled);
    }

    public static void ShowVideo()
    {
            cAdsManager.Instance.ShowAds();
    }

    public static void GiveRewardOnVideoSuccess()
    {
        // The coin credit, the notification and the analytics entry all read
        // kVideoSeenCoinsReward, so changing that constant keeps the three in step.
        cData.AddCoins(kVideoSeenCoinsReward);
        cLabNotification.showOfferNotification(kVideoSeenCoinsReward, cLabNotification.OfferType.coins);
        cAnalyticsInterface.BankFreeEarned("Video Rewards", "Coins", kVideoSeenCoinsReward);
    }

    public static void NoVideoAvailable()
    {
        cHudDialogs.ShowVideoNotAvailableDlg();
    }

    public static void NoInternetAccess()
    {
    }

    public static void RewardFailed()
    {
        cHudDialogs.ShowRewardNotAvailableDlg();
    }
}
