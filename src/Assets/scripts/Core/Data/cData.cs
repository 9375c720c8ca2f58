using System;
using UnityEngine;

// The player's economy: currencies, XP and levels, regen, the prize bar, recipes and the strength of each
// power at its upgrade level, all on cMasterPrefs and the economy file (gEconomy).
public static class cData
{
	private static readonly string[] chipNames = { "Bonus Coin", "XP Coin", "Magnet Coin", "Karma Coin", "Coin Blitz",
		"Comet Coin", "Side Portal", "Prize Coin", "Premium Coin", "Joker Coin" };
	private static readonly string[] karmaNames = { "Coin Shield", "Coin Quake", "Mega Dozer", "Coin Cannon" };
	private static readonly string[] specialNames = { "Coin Regen Time", "Coin Regen Total", "Prize Luck", "Special Coin Luck" };

	/// <summary>
	/// Returns the new coin total, which showWelcomeBackDialog passes to the HUD.
	/// </summary>
	public static int AddCoins( int amount ) { return cMasterPrefs.Instance.Coins += amount; }
	public static void AddDollars( int amount ) { cMasterPrefs.Instance.Dollars += amount; }
	public static void AddGoldbars( int amount ) { cMasterPrefs.Instance.GoldBars += amount; }
	public static void AddDiamond( int amount ) { cMasterPrefs.Instance.Diamonds += amount; }
	public static void AddPotions( int amount ) { cMasterPrefs.Instance.InstantKarmaCount += amount; }
	public static void AddSpinTokens( int amount ) { cMasterPrefs.Instance.SpinTokens += amount; }
	public static void AddKarma( float amount ) { cTableCurrentKarmas.UpdateKarmaFillForCurrentTable( amount ); }

	/// <summary>Pays the prize's value on that table (the economy's [PRIZE VALUES]); returns the coins paid.</summary>
	public static int PayPrizeValue( int tableId, int prizeId )
	{
		mPrizeValues value;
		// Coin tables read the ocean prize values and every other table reads the jungle ones. An
		// unknown prize pays nothing and returns 0.
		if ( !( tableId == (int)eTableType.Coin ? gEconomy.prizeValuesOcean : gEconomy.prizeValuesJungle ).TryGetValue( prizeId.ToString(), out value ) ) return 0;
		AddCoins( value.Coins );
		AddDollars( value.Bucks );
		return value.Coins;
	}

	/// <summary>
	/// This checks the gold bar balance.
	/// </summary>
	public static bool HasEnoughBonusCoins( int amount ) { return cMasterPrefs.Instance.GoldBars >= amount; }
	public static bool HasEnoughPartyBucks( int amount ) { return cMasterPrefs.Instance.Dollars >= amount; }

	/// <summary>Adds XP; each level passed is shown by the HUD.</summary>
	public static void AddXP( int amount )
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		prefs.XP += amount;
		// One large gain can pass several levels, with one LevelUp for each. Example: next rows at
		// 100 and 250 XP, and XP rising to 260, gives two level-ups. The loop stops at the last
		// row of the table.
		while ( gEconomy.levels.ContainsKey( prefs.Level + 1 ) && prefs.XP >= gEconomy.levels[prefs.Level + 1].exp )
		{
			prefs.Level++;
			cHud.LevelUp( prefs.Level.ToString() );
		}
		cHud.UpdateXP();
	}

	public static float GetXPProgress()
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// At the top level there is no next row, so the bar shows full.
		if ( !gEconomy.levels.ContainsKey( prefs.Level + 1 ) ) return 1f;
		float from = gEconomy.levels[prefs.Level].exp, to = gEconomy.levels[prefs.Level + 1].exp;
		// Example: rows at 100 and 250 XP with 175 XP held gives 0.5.
		return Mathf.Clamp01( ( prefs.XP - from ) / ( to - from ) );
	}

	public static int GetXPToNextLevel()
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// Never negative, and 0 at the top level.
		return gEconomy.levels.ContainsKey( prefs.Level + 1 ) ? Math.Max( 0, gEconomy.levels[prefs.Level + 1].exp - prefs.XP ) : 0;
	}

	// regen: a coin every GetOnlineRegenRate() seconds while playing, up to GetRegenMax();
	// GetOfflineRegenRate() coins an hour while away, up to the same limit
	public static int GetRegenMax()
	{
		// Each level of Special upgrade 2 adds 5 to the cap. Example: a level cap of 40 with
		// upgrade level 3 gives 55.
		return gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenLimit + 5 * cUpgradesData.GetUpgradeLevel( UpgradeType.Special, 2 );
	}

	public static int GetOnlineRegenRate()
	{
		// Each level of Special upgrade 1 takes one second off the interval, but it never drops
		// below 5. Example: a fixed rate of 12 at level 4 gives 8.
		return Math.Max( 5, gSimulation.fixedOnlineRegenRate - cUpgradesData.GetUpgradeLevel( UpgradeType.Special, 1 ) );
	}

	public static int GetOfflineRegenRate() { return gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenOffline; }

	public static void AddPrizeDropperCoins() { cMasterPrefs.Instance.PrizeDropperCoins++; }
	public static void ResetPrizeDroperCoins() { cMasterPrefs.Instance.PrizeDropperCoins = 0; }

	/// <summary>Each second: after an idle window with no drop, the tap incentive count starts again.</summary>
	public static void ResetPrizeCoinLimit()
	{
		// The count is cleared only when it is above zero and no coin has dropped for longer than
		// spawnIdleWindow seconds.
		if ( gSimulation.incentiveCoins > 0 && Time.time - cSpawner.lastDropStamp > gSimulation.spawnIdleWindow )
			gSimulation.incentiveCoins = 0;
	}

	/// <summary>The prizes that researching an upgrade from this level to the next takes.</summary>
	public static mRecipe GetRecipeForUpgrade( UpgradeType type, int id, int level )
	{
		if ( type == UpgradeType.Chip ) return GetRecipeForCoinUpgrade( id, level );
		if ( type == UpgradeType.Karma ) return GetRecipeForKarmaUpgrade( id, level );
		return GetRecipeForSpecialUpgrade( id, level );
	}

	public static mRecipe GetRecipeForCoinUpgrade( int id, int level )
	{
		mUpgradeChip u;
		// A missing row gives an empty mRecipe rather than null. Key caps the level, so at or past
		// the top level the last row is read. Example: with MaxLevel 5, id 3 at level 2 reads
		// "3_3", and at level 7 it reads "3_5".
		if ( !gEconomy.upgradesChip.TryGetValue( Key( id, level ), out u ) ) return new mRecipe();
		return Recipe( u.prize1, u.prize1Count, u.prize2, u.prize2Count, u.prize3, u.prize3Count );
	}

	public static mRecipe GetRecipeForKarmaUpgrade( int id, int level )
	{
		mUpgradeKarma u;
		if ( !gEconomy.upgradesKarma.TryGetValue( Key( id, level ), out u ) ) return new mRecipe();
		return Recipe( u.prize1, u.prize1Count, u.prize2, u.prize2Count, u.prize3, u.prize3Count );
	}

	public static mRecipe GetRecipeForSpecialUpgrade( int id, int level )
	{
		mUpgradeSpecial u;
		if ( !gEconomy.upgradesSpecial.TryGetValue( Key( id, level ), out u ) ) return new mRecipe();
		return Recipe( u.prize1, u.prize1Count, u.prize2, u.prize2Count, u.prize3, u.prize3Count );
	}

	// the economy file's rows are keyed "id_level"; the recipe to reach a level is the row of that level
	private static string Key( int id, int level ) { return id + "_" + ( Math.Min( level, cUpgradesData.MaxLevel - 1 ) + 1 ); }

	private static mRecipe Recipe( int p1, int c1, int p2, int c2, int p3, int c3 )
	{
		return new mRecipe { prize1 = p1, prize1Count = c1, prize2 = p2, prize2Count = c2, prize3 = p3, prize3Count = c3 };
	}

	public static string GetNameStringForId( int index, UpgradeType type )
	{
		string[] names = type == UpgradeType.Chip ? chipNames : type == UpgradeType.Karma ? karmaNames : specialNames;
		// An index out of range gives an empty string.
		return index >= 0 && index < names.Length ? names[index] : string.Empty;
	}

	// the powers, by the level of their karma upgrade (Karma 1 shield, 2 quake, 3 mega dozer, 4 cannon):
	// value1 of the economy row at the current level
	private static float KarmaValue( int id, float atLevelZero )
	{
		int level = cUpgradesData.GetUpgradeLevel( UpgradeType.Karma, id );
		mUpgradeKarma u;
		// Level 0, or a level with no row, uses the given default. Unlike Key, this reads the row
		// of the current level itself, with no offset.
		return level > 0 && gEconomy.upgradesKarma.TryGetValue( id + "_" + level, out u ) ? u.value1 : atLevelZero;
	}

	public static float GetTimeForCoinShield() { return KarmaValue( 1, 10f ); }
	public static float GetQuakeDuration() { return KarmaValue( 2, 3f ); }
	/// <summary>
	/// The dozer pushes past its usual farthest position by the upgrade's value.
	/// </summary>
	public static float GetPushForMegaDozer() { return gSimulation.dozerMaxPos + KarmaValue( 3, 1f ); }
	/// <summary>
	/// A fractional value1 is truncated.
	/// </summary>
	public static int GetBallsForCoinCannon() { return (int)KarmaValue( 4, 5f ); }

	// the jungle powers, by their power-up levels (cMasterPrefs.PowerupLevels: tornado, pigme, monkey drum,
	// angry monkey, fence, spirit)
	private static int PowerupLevel( int index ) { return Mathf.Clamp( cMasterPrefs.Instance.PowerupLevels[index], 1, 12 ); }

	/// <summary>
	/// PowerupLevel clamps to 1..12, so the index is 0..11, and tornadoList needs at least 12
	/// entries.
	/// </summary>
	public static mTornado GetTornadoInfo() { return gTornadoSettings.tornadoList[PowerupLevel( 0 ) - 1]; }
	public static mTornado GetSpirtInfo() { return gTornadoSettings.tornadoList[PowerupLevel( 5 ) - 1]; }
	/// <summary>
	/// Level 1 gives 3 seconds and level 12 gives 14.
	/// </summary>
	public static float GetMonkeyDrumDuration() { return 2f + PowerupLevel( 2 ); }
	/// <summary>
	/// Level 1 gives 7 seconds and level 12 gives 29.
	/// </summary>
	public static float GetTimeForFence() { return 5f + 2f * PowerupLevel( 4 ); }

	public static float GetPushForAngryMonkeyMegaDozer( float karmaFill )
	{
		// Extra push comes from the power-up level plus the karma fill as a share of maxKarma.
		// Max(1, …) stops a zero maxKarma from dividing by zero.
		return gSimulation.dozerMaxPos + gSimulation.megaUpgradeUnit * PowerupLevel( 3 ) + gSimulation.megaKarmaLevelUnit * karmaFill / Math.Max( 1, gEconomy.generalSettings.maxKarma );
	}

	/// <summary>The level-up dialog's OK: spawns the rewards it showed (gSimulation.levelupRewards).</summary>
	public static void SpawnLevelupReward()
	{
		foreach ( mlevelupReward reward in gSimulation.levelupRewards )
		{
			// Null entries are skipped. Reward types not listed in the switch spawn nothing.
			if ( reward == null ) continue;
			switch ( reward.rewardType )
			{
				case mlevelupReward.RewardType.potion: cSpawner.TableSpawn( cSpawner.coinRefData.potion ); break;
				case mlevelupReward.RewardType.coins25: cSpawner.TableSpawn( cSpawner.coinRefData.coin25 ); break;
				case mlevelupReward.RewardType.token: cSpawner.TableSpawn( cSpawner.coinRefData.spinToken ); break;
				case mlevelupReward.RewardType.chips: cSpawner.TableSpawn( cSpawner.GetPrizePrefabObject( reward.chipId, 0 ) ); break;
			}
		}
	}

	/// <summary>On return to the game: the coins regenerated while away, and the daily spin tokens when due.</summary>
	public static void showWelcomeBackDialog()
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		double hoursAway = ( DateTime.Now - prefs.LastSaveTime ).TotalHours;
		// Away coins are truncated: 2.5 hours at 4 an hour gives 10. They are capped at what lifts
		// the balance to GetRegenMax(), so a balance at or above the cap gets none.
		int regen = Math.Min( (int)( hoursAway * GetOfflineRegenRate() ), Math.Max( 0, GetRegenMax() - prefs.Coins ) );
		bool spinDue = DateTime.Now.Date >= prefs.TimeToAwardSpin.Date;
		// Due today gives 1 token, plus one for each further day missed, up to 5 in all. Example:
		// due 3 days ago gives 4.
		gSimulation.dailySpinTokenAwardCount = spinDue ? 1 + Math.Min( 4, (int)( DateTime.Now.Date - prefs.TimeToAwardSpin.Date ).TotalDays ) : 0;
		// When there is nothing to show, LastSaveTime stays as it was, so away time keeps adding
		// up.
		if ( regen <= 0 && !spinDue ) return;
		cHud.SetCoinText( AddCoins( regen ).ToString() );
		// Restarts the away clock so the same hours are not paid twice.
		prefs.LastSaveTime = DateTime.Now;
		cHudDialogs.ShowWelcomeBackDialog( regen, gSimulation.dailySpinTokenAwardCount );
	}

	// the hall of fame login dialog: when it was last shown and whether the player refused it
	public static void LoginDialogShown()
	{
		cMasterPrefs.Instance.LoginDialogShownTime = (float)cNotifications.ConvertToUnixTimestamp( DateTime.UtcNow );
	}

	public static float LoginDialogShownStamp()
	{
		// Seconds since LoginDialogShown last ran.
		return (float)cNotifications.ConvertToUnixTimestamp( DateTime.UtcNow ) - cMasterPrefs.Instance.LoginDialogShownTime;
	}

	public static bool IsLoginDialogCanceled() { return cMasterPrefs.Instance.LoginDialogCanceled; }
}
