/*
 * Fills the player editor's labels from cMasterPrefs and the upgrade and prize data, and raises
 * the level. OnOpen finds the references and refreshes; Refresh does nothing until then.
 */
using UnityEngine;

// The development build's player editor: shows the player's state, and changes the level.
public static class cPlayerEditor
{
	private static pUIPlayerEditorReferences refs;

	public static void OnOpen()
	{
		refs = GameObject.Find( "UIPlayerEditorReferences" ).GetComponent<pUIPlayerEditorReferences>();
		Refresh();
		cUI.openingUI = false;
		cLoadingView.Hide();
	}

	/// <summary>Moves the player up by levels (to the last level at most), with the XP that level starts at.</summary>
	public static void IncPlayerLevel( int increment )
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// Walks down from the requested level to the nearest one gEconomy.levels defines, stopping
		// at 1: with levels up to 10, level 8 plus 5 gives 13, which comes down to 10.
		int level = prefs.Level + increment;
		while ( level > 1 && !gEconomy.levels.ContainsKey( level ) ) level--;
		prefs.Level = level;
		// XP is set to the exp of the chosen level's entry.
		prefs.XP = gEconomy.levels[level].exp;
		prefs.WriteToDisk();
		cHud.UpdateXP();
		cHud.levelText.text = level.ToString();
	}

	public static void Refresh()
	{
		if ( refs == null ) return;
		cMasterPrefs p = cMasterPrefs.Instance;
		refs.dollars.text = p.Dollars.ToString();
		refs.coins.text = p.Coins.ToString();
		refs.xp.text = p.XP.ToString();
		refs.level.text = p.Level.ToString();
		refs.spinTokens.text = p.SpinTokens.ToString();
		// Karma shows the current table's fill.
		refs.karma.text = cTableCurrentKarmas.GetKarmaFillForCurrentTable().ToString();
		refs.bonus.text = p.GoldBars.ToString();
		refs.potion.text = p.InstantKarmaCount.ToString();
		refs.DiamondLabel.text = p.Diamonds.ToString();
		UILabel[] chips = { refs.upgradeBonus, refs.upgradeXP, refs.upgradeMagnet, refs.upgradeKarma, refs.upgradeBlitz,
			refs.upgradeComet, refs.upgradePortal, refs.upgradePrize, refs.upgradeDollar, refs.upgradeJoker };
		// Labels are in id order, id = index + 1: the ten chips, then the four karma powers and
		// the four specials below.
		for ( int i = 0; i < chips.Length; i++ ) chips[i].text = cUpgradesData.GetUpgradeLevel( UpgradeType.Chip, i + 1 ).ToString();
		UILabel[] karma = { refs.upgradeCage, refs.upgradeQuake, refs.upgradeDozer, refs.upgradeCannon };
		for ( int i = 0; i < karma.Length; i++ ) karma[i].text = cUpgradesData.GetUpgradeLevel( UpgradeType.Karma, i + 1 ).ToString();
		UILabel[] specials = { refs.upgradeRegen, refs.upgradeCap, refs.upgradeLuckPrize, refs.upgradeLuckCoin };
		for ( int i = 0; i < specials.Length; i++ ) specials[i].text = cUpgradesData.GetUpgradeLevel( UpgradeType.Special, i + 1 ).ToString();
		// The tornado shows its level from PowerupLevels[0].
		refs.upgradeTornado.text = p.PowerupLevels[0].ToString();
		UILabel[] prizes = { refs.prizeCandy, refs.prizePuppy, refs.prizeBoomBox, refs.prizeChocolates, refs.prizePenguin,
			refs.prizeClock, refs.prizePanda, refs.prizeCar, refs.prizeMonkey, refs.prizeJester };
		for ( int i = 0; i < prizes.Length; i++ )
		{
			int count = 0;
			// Each prize's count is summed over its three colours on the current table; prize id =
			// index + 1.
			for ( int color = 0; color < 3; color++ ) count += cPrizeData.GetCountForPrizeWithColor( p.TableId, i + 1, color );
			prizes[i].text = count.ToString();
		}
	}
}
