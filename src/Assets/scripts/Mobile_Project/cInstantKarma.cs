/*
 * Gives the player an instant karma power by spending one banked charge: GetInstantKarma checks
 * that the chosen power is unlocked by a revealed quest card and not already running on the table,
 * then spends the charge, fills karma to the maximum, sets the table's karma type, logs the
 * power's name to analytics and reports the instant karma achievement.
 */
using UnityEngine;
public static class cInstantKarma {

    public static void ShowInstantKarmaDialog()
    {
        cAnalyticsInterface.PlayAreaKarmaTry();

        cHudDialogs.ShowInstantKarmaDialog();
    }
    
    public static void GetInstantKarma( int karmaType )
    {
        if (!isPowerUnlocked(karmaType))
        {
            cHudDialogs.ShowKarmaPowerLockedDialog();
            return ;
        }

        // With no charges left the need-potion dialog is shown instead; with charges but the power
        // already active, the method returns without spending a charge or showing anything.
        if (cMasterPrefs.Instance.InstantKarmaCount > 0)
        {
            // Need the appropiate power off before we can give one out.
            if (!isPowerUpActive(karmaType))
            {
                cMasterPrefs.Instance.InstantKarmaCount--;

                cHudDialogs.CloseInstantKarmaDialog();

                cHud.ResetKarma();

                // Adding maxKarma right after ResetKarma leaves the meter full for the new power.
                cData.AddKarma(gEconomy.generalSettings.maxKarma);

                cTableCurrentKarmas.SetKarmaTypeForCurrentTable(karmaType);

                cHud.UpdateKarmaFill(true);

                cHud.OnOpen();

                // The name comes from the type read back from the table; any type not listed, such
                // as 4, keeps the default "Coin Cannon".
                string karmaName = "Coin Cannon";
                int mysteryType = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
                if (mysteryType == 1) karmaName = "Coin Shield";
                else if (mysteryType == 3) karmaName = "Mega Doze";
                else if (mysteryType == 2) karmaName = "Coin Quake";
                else if (mysteryType == 5) karmaName = "Tornado";
                else if (mysteryType == 7) karmaName = "Pigmy Ambush";
                else if (mysteryType == 9) karmaName = "Jungle Fence";
                else if (mysteryType == 8) karmaName = "Monkey Mega Dozer";
                else if (mysteryType == 6) karmaName = "Monkey Drum";
                else if (mysteryType == 10) karmaName = "Spirit Call";

                cAnalyticsInterface.PlayAreaKarmaSelected(karmaName);

                cLeaderboards.ValidateInstantKarmaAchievement();
                return;
            }
        }
        else
        {
            cHudDialogs.showNeedPotionDialog();
        }

        return;
    }

    private static bool isPowerUnlocked(int KarmaType)
    {
        // Types 5, 7, 8, 9 and 10 are each gated on one quest card, 4 to 8 in that order; every
        // other type counts as unlocked.
        if (KarmaType == 5)
            return cQuestData.IsCardRevealed( 4 );

        if (KarmaType == 7)
            return cQuestData.IsCardRevealed( 5 );

        if (KarmaType == 8)
            return cQuestData.IsCardRevealed( 6 );

        if (KarmaType == 9)
            return cQuestData.IsCardRevealed( 7 );

        if (KarmaType == 10 )
            return cQuestData.IsCardRevealed (8 );

        return true;
    }

    public static bool isPowerUpActive(int KarmaType)
    {
    
        if ( KarmaType == 1 ) // Shield
            return cTable.isShieldActive();

        if (KarmaType == 3) // MegaDozer or Giganto
            return cTable.isMegaDozerActive();

        if (KarmaType == 5) // Tornado
            return cTable.isTornadoActive();

        if (KarmaType == 4) // Cannon
            return cTable.isCannonActive();

        if (KarmaType == 2) // Quake
            return cTable.isQuakeOn();

        if (KarmaType == 7) // Pigmy Ambush
            return cTable.isPigmyAmbushActive();

        if (KarmaType == 9) // Jungle Fence
            return cTable.isJungleFenceActive();

        if (KarmaType == 8) // Monkey Mega Dozer
            return cTable.isMonkeyMegaDozerActive();

        if (KarmaType == 6) // Monkey Drum
            return cTable.isMonkeyDrumQuakeOn();

        if (KarmaType == 10) // Spirit Call
            return cTable.isSpiritCallActive();
    
    // Types with no matching table check report inactive, so they never block spending a charge.
    return false;
    }
}
