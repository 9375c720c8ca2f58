using System.Collections.Generic;
using UnityEngine;

// The bank of the play area: what each coin, token and prize that falls into the collector pays (points is
// where along the collector it fell, 1 at the left edge), the cost of a tapped coin and the drop limiter,
// and the coins that regenerate while playing.
public static class cBanker
{
	public const int MaxLimiters = 5;

	// set by the gift box: the coins of the prize it drops count in the coin score
	public static bool doRecordCoins;

	// the chip's row of [CHIP UPGRADES] at the player's level of it (1 gold bar, 2 XP, 4 karma, 5 blitz, 6 comet,
	// 7 portal, 8 prize, 9 buck, 10 joker): value1 is what the lab says grows, quality the top prize or chip drawn
	private static mUpgradeChip Chip( int id )
	{
		return gEconomy.upgradesChip[cSpawner.GetLevelBasedKey( id )];
	}

	// one, or two by the chance the chip's value1 gives
	private static int OneOrTwo( int id ) { return Random.value < Chip( id ).value1 ? 2 : 1; }

	// ids 1 to the chip's quality, value1 of them
	private static List<int> Draw( mUpgradeChip chip )
	{
		List<int> ids = new List<int>();
		for ( int i = 0; i < (int)chip.value1; i++ ) ids.Add( Random.Range( 1, chip.quality + 1 ) );
		return ids;
	}

	private static void Paid()
	{
		cHud.SetCoinText( cMasterPrefs.Instance.Coins.ToString() );
		cHud.UpdatePrizeDropperBar();
	}

	private static void AddXP( int amount, float points )
	{
		cData.AddXP( amount );
		cBlastOuts.XPCoinUp( points, amount.ToString() );
	}

	public static void CollectCoin( float points )
	{
		cData.AddCoins( 1 );
		cData.AddXP( gEconomy.generalSettings.coinsToXP );
		cData.AddPrizeDropperCoins();
		cData.AddKarma( 1f );
		cMasterPrefs.Instance.CoinScore++;
		cHud.UpdateKarmaFill();
		cHud.UpdateCoinScore();
		cHud.GlowCoinCounter();
		cBlastOuts.CoinUp( points );
		Paid();
	}

	public static void CollectCoin25( float points )
	{
		cData.AddCoins( 25 );
		cMasterPrefs.Instance.CoinScore += 25;
		cBlastOuts.Coin25Up( points );
		Paid();
	}

	public static void CollectPotion( float points )
	{
		cData.AddPotions( 1 );
		cHud.UpdatePotionCount();
		cBlastOuts.PotionUp( points, "1" );
	}

	public static void CollectBonusCoin( float points )
	{
		int bars = OneOrTwo( 1 );
		cData.AddGoldbars( bars );
		cBlastOuts.BonusCoinUp( points, bars.ToString() );
	}

	public static void CollectPremiumCoin( float points )
	{
		int bucks = OneOrTwo( 9 );
		cData.AddDollars( bucks );
		cBlastOuts.PremiumCoinUp( points, bucks.ToString() );
	}

	public static void CollectXPCoin( float points )
	{
		AddXP( (int)Mathf.Round( gEconomy.generalSettings.specialToXP * Chip( 2 ).value1 ), points );
	}

	public static void CollectKarmaCoin( float points )
	{
		int karma = (int)Mathf.Round( Mathf.Max( 1, gEconomy.generalSettings.maxKarma / 10 ) * Chip( 4 ).value1 );
		cData.AddKarma( karma );
		cHud.GlowKarmaBar();
		cHud.UpdateKarmaFill();
		cBlastOuts.KarmaCoinUp( points, karma.ToString() );
	}

	public static void CollectPrizeCoin( float points )
	{
		List<int> prizes = Draw( Chip( 8 ) );
		cSpawner.MultiPrizeSpawn( prizes );
		cBlastOuts.PrizeCoinUp( points, prizes.Count.ToString() );
	}

	public static void CollectBlitzCoin( float points )
	{
		int coins = (int)Chip( 5 ).value1;
		cSpawner.MultiBlitzSpawn( coins );
		cBlastOuts.BlitzCoinUp( points, coins.ToString() );
	}

	public static void CollectJokerCoin( float points )
	{
		List<int> chips = Draw( Chip( 10 ) );
		cSpawner.MultiSpecialSpawn( chips );
		cBlastOuts.JokerCoinUp( points, chips.Count.ToString() );
	}

	public static void CollectPortalCoin( float points )
	{
		float seconds = Chip( 7 ).value1;
		cTable.ActivatePortal( seconds );
		cBlastOuts.PortalCoinUp( points, seconds.ToString() );
	}

	public static void CollectCometCoin( float points )
	{
		int comets = (int)Chip( 6 ).value1;
		cTable.SpawnComet( comets );
		cBlastOuts.CometCoinUp( points, comets.ToString() );
	}

	public static void CollectSpinToken( float points )
	{
		cData.AddSpinTokens( 1 );
		cBlastOuts.SpinTokenUp( points, "1" );
	}

	/// <summary>A prize reached the collector: it is stored for the lab and quests, and pays its value.</summary>
	public static void CollectPrize( int prizeId, int color, float points )
	{
		int tableId = cMasterPrefs.Instance.TableId;
		cPrizeData.AddPrize( tableId, prizeId, color );
		int coins = cData.PayPrizeValue( tableId, prizeId );
		if ( doRecordCoins ) cMasterPrefs.Instance.CoinScore += coins;
		doRecordCoins = false;
		cBlastOuts.PrizeWonUp( points, "1" );
		Paid();
		cMasterPrefs.Instance.WriteToDisk();
	}

	/// <summary>A tapped coin costs one coin and one limiter.</summary>
	public static void DoTapCoinDropCalculations()
	{
		cData.AddCoins( -1 );
		gSimulation.incentiveCoins++;
		gSimulation.limiterCount--;
		gSimulation.limiterLastFillStamp = Time.time;
		if ( gSimulation.limiterCount <= 0 )
		{
			gSimulation.limiterCount = 0;
			gSimulation.limiterMode = 1;
			gSimulation.limiterWaitingStartStamp = Time.time;
		}
		else
		{
			gSimulation.limiterMode = 0;
		}
		cHud.UpdateLimiterIcons( gSimulation.limiterCount );
		cHud.SetCoinText( cMasterPrefs.Instance.Coins.ToString() );
	}

	/// <summary>The limiters fill again one at a time; when all were used, only after the wait.</summary>
	public static void TickLimiter()
	{
		if ( gSimulation.limiterCount >= MaxLimiters )
		{
			gSimulation.limiterMode = 2;
			return;
		}
		if ( gSimulation.limiterMode == 1 )
		{
			if ( Time.time - gSimulation.limiterWaitingStartStamp < gSimulation.limiterWaitTime ) return;
			gSimulation.limiterMode = 0;
		}
		if ( Time.time - gSimulation.limiterLastFillStamp < gSimulation.limiterFillInterval ) return;
		gSimulation.limiterLastFillStamp = Time.time;
		gSimulation.limiterCount++;
		cHud.UpdateLimiterIcons( gSimulation.limiterCount );
	}

	/// <summary>Each second: a coin when the regen counter runs out, while below the regen limit.</summary>
	public static void TickRegenCounter()
	{
		if ( !gSimulation.initComplete ) return;
		if ( cMasterPrefs.Instance.Coins >= cData.GetRegenMax() )
		{
			gSimulation.regenTimer = cData.GetOnlineRegenRate();
			cHud.SetCounterText( gSimulation.regenTimer );
			return;
		}
		gSimulation.regenTimer--;
		if ( gSimulation.regenTimer <= 0 )
		{
			gSimulation.regenTimer = cData.GetOnlineRegenRate();
			gSimulation.regenCoins++;
			cData.AddCoins( 1 );
			cHud.SetCoinText( cMasterPrefs.Instance.Coins.ToString() );
			if ( cMasterPrefs.Instance.Coins >= cData.GetRegenMax() ) cHud.PlayRegenAnimationMax();
			else cHud.PlayRegenAnimation();
		}
		cHud.SetCounterText( gSimulation.regenTimer );
		gSimulation.regenTimerLastUpdateStamp = Time.time;
	}
}
