/*
 * A reward dialog in which the player picks coins or gold bars and then gets one of two amounts
 * chosen at random. InitializeDlg must run first to show the choice panel and hide every result. A
 * pick records the type and calls GiveReward, which swaps to the result view and credits the
 * amount. OkClicked hides the dialog and closes it through the HUD.
 */
using UnityEngine;

public class cEventRewardBankDlg : MonoBehaviour
{

    public GameObject okBtn;
    public GameObject rewardSelectUI;
    public GameObject rewardTitle;
    public GameObject coinReward25;
    public GameObject coinReward50;
    public GameObject goldBarReward10;
    public GameObject goldBarReward20;
    
    SelectedRewardType rewardType;
    enum SelectedRewardType
    {
        None,    
        Coins,
        GoldBars
    }
    public void InitializeDlg()
    {
        // Reset so that a reopened dialog does not keep the previous pick.
        this.rewardType = SelectedRewardType.None;

        this.gameObject.SetActive(true);
        rewardSelectUI.SetActive(true);
        rewardTitle.SetActive(false);
        coinReward25.SetActive(false);
        coinReward50.SetActive(false);
        goldBarReward10.SetActive(false);
        goldBarReward20.SetActive(false);
        okBtn.SetActive(false);
    }

    void CoinsClicked()
    {
        this.rewardType = SelectedRewardType.Coins;
        GiveReward();
    }

    void GoldBarsClicked()
    {
        this.rewardType = SelectedRewardType.GoldBars;
        GiveReward();
    }

    void GiveReward()
    {
        this.rewardSelectUI.SetActive(false);
        this.rewardTitle.SetActive(true);
        this.okBtn.SetActive(true);

        // The integer overload of Random.Range excludes its upper bound, so this is 1 or 2. A 1
        // gives the smaller amount (25 coins or 10 gold bars) and a 2 gives the larger one (50 or
        // 20).
        int range = UnityEngine.Random.Range(1, 3);
        if (this.rewardType == SelectedRewardType.Coins)
        {
            if (range == 1)
            {
                this.coinReward25.SetActive(true);
                cData.AddCoins(25);
                // The HUD coin label is refreshed from the master prefs after adding coins; the
                // gold bar branch updates no label here.
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
            else if (range >= 2)
            {
                this.coinReward50.SetActive(true);
                cData.AddCoins(50);
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
        else
        {
            // This branch runs for any type other than Coins, None included, though both click
            // handlers set a type before calling GiveReward.
            if (range == 1)
            {
                this.goldBarReward10.SetActive(true);
                cData.AddGoldbars(10);
            }
            else if (range >= 2)
            {
                this.goldBarReward20.SetActive(true);
                cData.AddGoldbars(20);
            }
        }
    }

    void OkClicked()
    {
        this.gameObject.SetActive(false);
        cHudDialogs.CloseDialog();
    }
}
