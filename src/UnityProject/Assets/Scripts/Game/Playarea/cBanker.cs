using UnityEngine;

// The bank of the play area: what each coin, token and prize that falls into the collector pays (points is
// where along the collector it fell, 1 at the left edge), the cost of a tapped coin and the drop limiter,
// and the coins that regenerate while playing.
public static class cBanker
{
	public const int MaxLimiters = 5;

	// set by the gift box: the coins of the prize it drops count in the coin score
	public static bool doRecordCoins;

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
		cData.AddGoldbars( 1 );
		cBlastOuts.BonusCoinUp( points, "1" );
	}

	public static void CollectPremiumCoin( float points )
	{
		cData.AddDollars( 1 );
		cBlastOuts.PremiumCoinUp( points, "1" );
	}

	public static void CollectXPCoin( float points )
	{
		AddXP( gEconomy.generalSettings.specialToXP, points );
	}

	public static void CollectKarmaCoin( float points )
	{
		int karma = Mathf.Max( 1, gEconomy.generalSettings.maxKarma / 10 );
		cData.AddKarma( karma );
		cHud.GlowKarmaBar();
		cHud.UpdateKarmaFill();
		cBlastOuts.KarmaCoinUp( points, karma.ToString() );
	}

	public static void CollectPrizeCoin( float points )
	{
		int prizeDropRate = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		int amount = Mathf.Max( 1, prizeDropRate / 4 );
		cMasterPrefs.Instance.PrizeDropperCoins += amount;
		cBlastOuts.PrizeCoinUp( points, amount.ToString() );
		Paid();
	}

	public static void CollectBlitzCoin( float points )
	{
		cData.AddCoins( 10 );
		cSpawner.MultiBlitzSpawn( 5 );
		cBlastOuts.BlitzCoinUp( points, "10" );
		Paid();
	}

	public static void CollectJokerCoin( float points )
	{
		int coins = Random.Range( 5, 26 );
		cData.AddCoins( coins );
		cBlastOuts.JokerCoinUp( points, coins.ToString() );
		Paid();
	}

	public static void CollectPortalCoin( float points )
	{
		cData.AddCoins( 5 );
		cBlastOuts.PortalCoinUp( points, "5" );
		Paid();
	}

	public static void CollectCometCoin( float points )
	{
		cData.AddCoins( 3 );
		cTable.SpawnComet( 3 );
		cBlastOuts.CometCoinUp( points, "3" );
		Paid();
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
