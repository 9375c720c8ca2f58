/*
 * Click handler for the rate dialog: records acceptance, picks the store URL for the current
 * platform, adds 25 coins, updates the HUD coin label and opens the URL.
 */
using UnityEngine;

using DebugUtility;

public class eRateUs : MonoBehaviour {
    void OnClick()
    {
        cMasterPrefs.Instance.SetReviewDialogAccepted();
        string url = string.Empty;
        if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            url = gSimulation.amazonURL;
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            url = gSimulation.goodleStoreURL;

        }
        else if (gSimulation.platform == gSimulation.Platform.iOS)
        {
            url = gSimulation.appStoreURL;

        }
        else if (gSimulation.platform == gSimulation.Platform.WP8)
        {
            url = gSimulation.Wp8StoreURL;

        }
        // The coins are added and shown before the store page opens, whatever the user does there.
        cData.AddCoins(25);
        cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
        Application.OpenURL(url);


        cLeaderboards.ValidateRateUsAchievement();
    }
}
