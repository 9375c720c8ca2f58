/*
 * Click handler that first reports the coin score, then opens the leaderboard or the achievements
 * view, depending on clickType set in the inspector.
 */
using UnityEngine;

public class eHallOfFamePick : MonoBehaviour {
    public enum ClickType { Leaderboards, Achievements}
    public ClickType clickType;

    void OnClick()
    {
        cLeaderboards.ReportCoinScore();

        if(clickType == ClickType.Leaderboards)
        {
            cLeaderboards.ShowLeaderboard();
        }
        else if(clickType == ClickType.Achievements)
        {
            cLeaderboards.ShowAchievements();
        }

    }
}
