/*
 * Turns game actions into analytics events, and each method reads the state it needs from
 * cMasterPrefs, cUI or gSimulation. Most methods build a dictionary for
 * cAnalytics.LogEventWithParameters and also send a GA design event whose colon-joined name
 * carries the same details. PlayAreaStart and PlayAreaNextPrizeOpen use cAnalytics.LogEvent for
 * the first step, and BankIAPSuccess adds a business event. The two static coin counters are the
 * only mutable shared state: PlayAreaEnd turns them into a bank rate and resets them.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cAnalyticsInterface
{
	/// <summary>
	/// Running totals of coins guttered and banked, added to outside this class during play;
	/// PlayAreaEnd reads both and sets them back to zero.
	/// </summary>
	public static float coinsGuttered;
	public static float coinsBanked = 0;

	/// <summary>
	/// Event names for the dictionary log; Bank_IAP_Try and Bank_IAP_Success also name GA events,
	/// while BankOpen sends its GA event under the separate name "Bank_Open".
	/// </summary>
	private const string Bank_Open = "Bank:Open";
	
	private const string Bank_IAP_Try = "Bank:IAP:Try";
	
	private const string Bank_IAP_Success = "Bank:IAP:Success";

	/// <summary>
	/// SoftCurrency picks one of these two names by the sign of the amount.
	/// </summary>
	private const string Soft_Currency_Earned = "Currency:Earned";

	private const string Soft_Currency_Consumed = "Currency:Consumed";
	
	/// <summary>
	/// Records cUI.sender, the screen that opened the bank, both as a parameter and as the GA name
	/// suffix.
	/// </summary>
	public static void BankOpen()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Sender", cUI.sender.ToString() );
		cAnalytics.LogEventWithParameters( Bank_Open, analyticsData );
		cAnalytics.LogGADesignEvent( "Bank_Open", cUI.sender.ToString() );
	}
	
	public static void BankIAPTry( string producId )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("IAP_Item", producId );
		cAnalytics.LogEventWithParameters( Bank_IAP_Try, analyticsData );
		cAnalytics.LogGADesignEvent( Bank_IAP_Try, producId);
	}
	
	/// <summary>
	/// The GA event is named "User:Paid:Level" and carries the level number as its value.
	/// </summary>
	public static void UserPaid()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Level", cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "User:Paid", analyticsData );
		cAnalytics.LogGADesignEvent( "User:Paid", "Level", cMasterPrefs.Instance.Level );
	}
	
	/// <summary>
	/// The price goes to GA in cents, rounded, so 0.99 becomes 99. The sender here comes from
	/// cUI.redirectOnCloseUI, the screen the shop returns to, not from cUI.sender as in BankOpen.
	/// </summary>
	public static void BankIAPSuccess( string producId, float price, int quantity )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("IAP_Item", producId );
		analyticsData.Add("IAP_Item_Price", price.ToString() );
		analyticsData.Add("Sender", cUI.redirectOnCloseUI.ToString() );
		cAnalytics.LogEventWithParameters( Bank_IAP_Success, analyticsData );
		cAnalytics.LogGABusinessEvent( Bank_IAP_Success, producId, (int)Mathf.Round(price*100), "USD");
		cAnalytics.LogGADesignEvent( "Bank:IAP:Success:Sender", cUI.redirectOnCloseUI.ToString() );
	}
	
	public static void BankIAPCancel( string producId )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("IAP_Item", producId );
		cAnalytics.LogEventWithParameters( "Bank:IAP:Cancel", analyticsData );
		cAnalytics.LogGADesignEvent( "Bank:IAP:Cancel", producId );
	}
	
	public static void BankIAPFailed( string producId )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("IAP_Item", producId );
		cAnalytics.LogEventWithParameters( "Bank:IAP:Failed", analyticsData );
		cAnalytics.LogGADesignEvent( "Bank:IAP:Failed", producId );
	}
	
	/// <summary>
	/// The sender for the free offer is the return screen; BankFreeHud logs the same event names
	/// with the fixed sender "HUD_Special_Free".
	/// </summary>
	public static void BankFree()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Sender", cUI.redirectOnCloseUI.ToString() );
		cAnalytics.LogEventWithParameters( "Bank:Free", analyticsData );
		cAnalytics.LogGADesignEvent( "Bank:Free", cUI.redirectOnCloseUI.ToString() );
	}
	
	public static void BankFreeHud()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Sender", "HUD_Special_Free" );
		cAnalytics.LogEventWithParameters( "Bank:Free", analyticsData );
		cAnalytics.LogGADesignEvent( "Bank:Free", "HUD_Special_Free" );
	}
	
	/// <summary>
	/// The GA name is "Bank:Free:Earned:" plus the option, with count as the value; CurrencyType
	/// goes only into the dictionary.
	/// </summary>
	public static void BankFreeEarned( string option, string CurrencyType, int count )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Free_Option", option );
		analyticsData.Add("Currency_Type", CurrencyType );
		analyticsData.Add("Coins_Earned", count.ToString() );
		cAnalytics.LogEventWithParameters( "Bank:Free:Earned", analyticsData );
		cAnalytics.LogGADesignEvent( "Bank:Free:Earned", option, count );
	}

	public static void PlayAreaStart()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Level", cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEvent( "PlayArea:Start" );
		cAnalytics.LogGADesignEvent( "PlayArea:Start", "Level", cMasterPrefs.Instance.Level );
	}	
	
	/// <summary>
	/// The bank rate is the percentage of counted coins that were banked: 30 banked and 10 guttered
	/// give 30 / 40 × 100 = 75. With nothing banked the rate stays 0, which also avoids dividing by
	/// zero when both counters are 0. The counters reset before logging, so each call covers only
	/// the coins counted since the previous call.
	/// </summary>
	public static void PlayAreaEnd()
	{
		float rate = 0;
		if (coinsBanked>0)
		{
			rate = coinsBanked / (coinsBanked + coinsGuttered) * 100 ;
		}
		coinsBanked = 0;
		coinsGuttered = 0;
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		// The level itself is the dictionary key and the rate is its value.
		analyticsData.Add(cMasterPrefs.Instance.Level.ToString(), rate.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:End", analyticsData );
		// GA gets "PlayArea:End:" followed by the level and ":Bank_Rate", with the rate cut to an
		// int, so 66.7 is sent as 66.
		cAnalytics.LogGADesignEvent( "PlayArea:End", cMasterPrefs.Instance.Level.ToString(), "Bank_Rate", (int)rate );
	}	
	
	/// <summary>
	/// Both karma arguments are strings and are joined into the GA name as type then level after
	/// "PlayArea:PU".
	/// </summary>
	public static void PlayAreaPU( string karmaType, string karmaLevel )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("PU_ID", karmaType );
		analyticsData.Add("PU_Stage", karmaLevel );
		cAnalytics.LogEventWithParameters( "PlayArea:PU", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:PU", karmaType, karmaLevel );
	}
	
	/// <summary>
	/// The coin stock is both the dictionary value and the GA event value; PlayAreaKarmaTry and
	/// PlayAreaMenu follow the same pattern.
	/// </summary>
	public static void PlayAreaCoinTry()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("CoinStock", cMasterPrefs.Instance.Coins.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:Coin:Try", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:Coin:Try", cMasterPrefs.Instance.Coins );
	}
	
	public static void PlayAreaKarmaTry()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("CoinStock", cMasterPrefs.Instance.Coins.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:Karma:Try", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:Karma:Try", cMasterPrefs.Instance.Coins );
	}
	
	/// <summary>
	/// The GA name is "PlayArea:Karma:" plus the type, while the dictionary event uses
	/// "PlayArea:Karma:Selected".
	/// </summary>
	public static void PlayAreaKarmaSelected( string karmaType)
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "Karma_ID", karmaType );
		cAnalytics.LogEventWithParameters( "PlayArea:Karma:Selected", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:Karma", karmaType );
	}
	
	public static void PlayAreaMenu()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "CoinStock", cMasterPrefs.Instance.Coins.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:Menu", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:Menu", cMasterPrefs.Instance.Coins );
	}
	
	
	/// <summary>
	/// Sends two GA events whose names include the level: level 7 gives "PlayArea:LevelUp:7_GB"
	/// valued at the gold bars and "PlayArea:LevelUp:7_Bucks" valued at the bucks.
	/// </summary>
	public static void PlayAreaLevelUp()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "Level", cMasterPrefs.Instance.Level.ToString() );
		analyticsData.Add( "Gold_Bars", cMasterPrefs.Instance.GoldBars.ToString() );
		analyticsData.Add( "Bucks", cMasterPrefs.Instance.Dollars.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:LevelUp", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:LevelUp:"+cMasterPrefs.Instance.Level.ToString()+"_GB", cMasterPrefs.Instance.GoldBars );
		cAnalytics.LogGADesignEvent( "PlayArea:LevelUp:"+cMasterPrefs.Instance.Level.ToString()+"_Bucks", cMasterPrefs.Instance.Dollars );
	}	
	
	/// <summary>
	/// Prize id and colour are joined with an underscore, so prize 12 in colour 3 becomes "12_3".
	/// </summary>
	public static void PlayAreaPrize( int prizeId, int prizeColor )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Prize_Id", prizeId + "_" + prizeColor );
		analyticsData.Add("Level", cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:Prize", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:Prize", prizeId + "_" + prizeColor );
	}
	
	public static void MenuSelected( string button)
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "Button", button );
		cAnalytics.LogEventWithParameters( "Menu:Selected", analyticsData );
		cAnalytics.LogGADesignEvent( "Menu:Selected", button );
	}
	
	/// <summary>
	/// Uses the current tier as the dictionary key with the level as its value; GA gets
	/// "Quest:Card:Completed:" plus the tier, valued at the level.
	/// </summary>
	public static void QuestCardCompleted()
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( gSimulation.currentTier.ToString(), cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "Quest:Card:Completed", analyticsData );
		cAnalytics.LogGADesignEvent( "Quest:Card:Completed", gSimulation.currentTier.ToString(), cMasterPrefs.Instance.Level );
	}
	
	/// <summary>
	/// The dictionary key joins tier and cell id with no separator, while the GA name uses only the
	/// cell id.
	/// </summary>
	public static void QuestCellunlocked(int cellId)
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( gSimulation.currentTier.ToString() + cellId.ToString(), cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "Quest:Cell:unlocked", analyticsData );
		cAnalytics.LogGADesignEvent( "Quest:Cell:unlocked", cellId.ToString(), cMasterPrefs.Instance.Level );
	}
	
	// count the try not the opening
	public static void QuestCellPurchaseTry( int cellId )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "Cell_Id", cellId.ToString() );
		analyticsData.Add( "Level", cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "Quest:Cell:Purchase:Try", analyticsData );
		cAnalytics.LogGADesignEvent( "Quest:Cell:Purchase:Try", cellId.ToString(), cMasterPrefs.Instance.Level );
	}
	
	/// <summary>
	/// The chip id is the dictionary key with the level as its value, and it is also the GA name
	/// suffix.
	/// </summary>
	public static void PUUpgrade( string chipId, int chipLevel )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( chipId.ToString(), cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "PU:Upgrade", analyticsData );
		cAnalytics.LogGADesignEvent( "PU:Upgrade", chipId.ToString(), cMasterPrefs.Instance.Level );
	}
	
	/// <summary>
	/// The BucksCons methods share one shape: chip id and cost go into the dictionary, and GA gets
	/// the chip id in its name with the cost as its value.
	/// </summary>
	public static void BucksConsTry ( string chipId, int price )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "PU_Item", chipId.ToString() );
		analyticsData.Add( "Cost", price.ToString() );
		cAnalytics.LogEventWithParameters( "BucksCons:Try", analyticsData );
		cAnalytics.LogGADesignEvent( "BucksCons:Try", chipId.ToString(), price );
	}
	
	public static void BucksConsSuccess ( string chipId, int price)
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "PU_Item", chipId.ToString() );
		analyticsData.Add( "Cost", price.ToString() );
		cAnalytics.LogEventWithParameters( "BucksCons:Success", analyticsData );
		cAnalytics.LogGADesignEvent( "BucksCons:Success", chipId.ToString(), price );
	}
	
	public static void BucksConsSpeedTry( string chipId, int price)
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "PU_Item", chipId );
		analyticsData.Add( "Cost", price.ToString() );
		cAnalytics.LogEventWithParameters( "BucksCons:Speed:Try", analyticsData );
		cAnalytics.LogGADesignEvent( "BucksCons:Speed:Try", chipId.ToString(), price );
	}
	
	public static void BucksConsSpeedSuccess( string chipId, int price )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "PU_Item", chipId );
		analyticsData.Add( "Cost", price.ToString() );
		cAnalytics.LogEventWithParameters("BucksCons:Speed:Success", analyticsData);
		cAnalytics.LogGADesignEvent( "BucksCons:Speed:Success", chipId.ToString(), price );
	}
	
	public static void PrizeSold( int prizeId )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "Prize_Id", prizeId.ToString() );
		analyticsData.Add( "Level", cMasterPrefs.Instance.Level.ToString() );
		cAnalytics.LogEventWithParameters( "Prize:Sold", analyticsData );
		cAnalytics.LogGADesignEvent( "Prize:Sold", prizeId.ToString(), cMasterPrefs.Instance.Level );
	}
	
	/// <summary>
	/// The sign picks the event: positive amounts are Earned, and zero or negative amounts are
	/// Consumed. The amount is logged as its absolute value, so -5 becomes Consumed with 5. The
	/// currency type is the dictionary key, and its value stays an int.
	/// </summary>
	public static void SoftCurrency ( SoftCurrencyType currenctyType, int deltaAmount )
	{
		string softType = (deltaAmount>0) ? Soft_Currency_Earned:Soft_Currency_Consumed;
		deltaAmount = Mathf.Abs(deltaAmount);
		
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( currenctyType.ToString(), deltaAmount );
		cAnalytics.LogEventWithParameters(softType.ToString(), analyticsData);
		cAnalytics.LogGADesignEvent( softType.ToString()+":"+currenctyType.ToString(), deltaAmount );
	}
	
	public static void PlayAreaNextPrizeOpen()
	{
		cAnalytics.LogEvent( "PlayArea:NextPrize:Open" );
		cAnalytics.LogGADesignEvent( "PlayArea:NextPrize:Open" );
	}
	
	/// <summary>
	/// Amount is the number of gold bars spent; cuUpcomingPrize passes its current price here.
	/// </summary>
	public static void PlayAreaNextPrizeBuy( int amount )
	{
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add( "GoldBars_Consumed", amount.ToString() );
		cAnalytics.LogEventWithParameters( "PlayArea:NextPrize:Buy", analyticsData );
		cAnalytics.LogGADesignEvent( "PlayArea:NextPrize:Buy", amount );
	}
}
