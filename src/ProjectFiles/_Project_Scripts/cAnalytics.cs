/*
 * Static analytics entry points: event-name constants, a parameter logger that converts values to
 * strings, and overloads that forward to GA API design and business events. The overloads join any
 * extra string parameters into the event name with colons.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cAnalytics
{
	public const string kEvtLevelUp = "Level";
	public const string kEvtPowerUpReveal = "Powerup - reveal";
	public const string kEvtPowerUpRemove = "Powerup - remove";
	public const string kEvtMarketOpenDialog = "Market Open Dialog";
	public const string kEvtMarketOpenCancel = "Market Open Cancel";
	public const string kEvtMarketOpenHUD = "Market Open Hud";
	public const string kEvtFacebookAsk = "Facebook Ask";
	
	public const string kDataKeyLevel = "Level";
	public static string flurryKey = string.Empty;

	
	
	public static void LogEvent( string evt )
	{

	}
	
	
	/// <summary>
	/// Copies each entry into a string-valued dictionary by calling ToString on its value, so an
	/// int 5 becomes "5".
	/// </summary>
	public static void LogEventWithParameters( string evt, Dictionary<string, object> apsalarDict )
	{
		 
		Dictionary<string, string> apsalarDict2 = new Dictionary<string, string>();
		
		foreach( KeyValuePair<string, object> entry in apsalarDict ) {
			apsalarDict2.Add( entry.Key, entry.Value.ToString() );
		}
		
		if( apsalarDict != null ) {
		}
	}
	
	/// <summary>
	/// The event name is evt and productId joined by a colon; price and currency pass through
	/// unchanged, and BankIAPSuccess sends the price in cents.
	/// </summary>
	public static void LogGABusinessEvent( string evt, string productId, int price, string currency)
    {
		// GA API Call
		GA.API.Business.NewEvent(evt + ":" + productId, currency, price);
	}
	
	/// <summary>
	/// String parameters are appended to the name, so "Bank_Open" with "mainMenu" becomes
	/// "Bank_Open:mainMenu"; the int overloads pass the number as the event value instead.
	/// </summary>
	public static void LogGADesignEvent( string evt )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt);
	}
	
	public static void LogGADesignEvent( string evt, string param )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt + ":" + param);
	}
	
	public static void LogGADesignEvent( string evt, string param1, string param2 )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt + ":" + param1 + ":" + param2);
	}
	
	public static void LogGADesignEvent( string evt, string param1, int param2 )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt + ":" + param1, param2);
	}
	
	public static void LogGADesignEvent( string evt, int param )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt, param);
	}
	
	public static void LogGADesignEvent( string evt, string param1, string param2, int param3 )
	{
		// GA API Call
		GA.API.Design.NewEvent(evt + ":" + param1 + ":" + param2, param3);
	}
	
	
	public static void LogTimedEvent( string evt )
	{
	
	}
	
	
	public static void EndTimedEvent( string evt )
	{
	
	}
	
}
