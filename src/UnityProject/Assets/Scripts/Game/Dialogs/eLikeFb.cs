/*
 * Click handler: sets the Facebook like flag, opens the like page, checks the related achievement
 * and refreshes the menu's bottom banner.
 */
using UnityEngine;

public class eLikeFb : MonoBehaviour {
    void OnClick()
    {
        cMasterPrefs.Instance.UserLikedUsOnFb = true;
        Application.OpenURL(gSimulation.fbLikePageUrl);
        cLeaderboards.ValidateFacebookAchievement();
        cMainMenu.UpdateBottomBanner();

    }
}
