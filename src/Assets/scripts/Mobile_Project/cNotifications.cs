/*
 * Builds a list of local notification messages, each with a fire time in Unix seconds, and keeps
 * it as XML in PlayerPrefs. CreateNotifications fills a fresh list from the coins still missing,
 * the lab's running upgrades and the spin award time, then saves it. ProcessNotifications loads
 * the saved list, drops the entries whose time has passed and saves the rest. Add keeps the two
 * lists index-aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// The local notifications: on leaving the game, the ones to show later (coins refilled, lab research done,
// the daily spin) are kept with their times; on return, those whose time has come are taken off.
public static class cNotifications
{
	private const string kNotificationData = "NotificationData";

	public class NotificationInfo
	{
		/// <summary>
		/// Kept parallel to fireTimes: entry i of each belongs to the same notification.
		/// </summary>
		public List<string> messages = new List<string>();
		public List<double> fireTimes = new List<double>();
	}

	public static double ConvertToUnixTimestamp( DateTime date )
	{
		// Seconds since 1970-01-01 UTC, as a double, so it can hold fractional seconds.
		return ( date.ToUniversalTime() - new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ) ).TotalSeconds;
	}

	public static void CreateNotifications()
	{
		NotificationInfo info = new NotificationInfo();
		// With notifications off the list stays empty, and saving it replaces any earlier list.
		if ( cMasterPrefs.Instance.NotificationsOn )
		{
			double now = ConvertToUnixTimestamp( DateTime.UtcNow );
			int missing = cData.GetRegenMax() - cMasterPrefs.Instance.Coins;
			// Hours to refill are the missing coins over the offline rate: 30 missing at 10 an
			// hour fires at now + 10800. Math.Max keeps a zero rate from dividing by zero.
			if ( missing > 0 ) Add( info, "Your coins are full again!", now + 3600.0 * missing / Math.Max( 1, cData.GetOfflineRegenRate() ) );
			foreach ( KeyValuePair<int, double> upgrade in cCoinLab.secondsLeftInUpgrade )
				Add( info, "Your upgrade " + cData.GetNameStringForId( upgrade.Key - 1, UpgradeType.Chip ) + " is ready!", now + upgrade.Value );
			Add( info, "Your free spin tokens are waiting!", ConvertToUnixTimestamp( cMasterPrefs.Instance.TimeToAwardSpin.Date ) );
		}
		Save( info );
	}

	/// <summary>Takes off the notifications whose time has come.</summary>
	public static void ProcessNotifications()
	{
		NotificationInfo info = Load();
		double now = ConvertToUnixTimestamp( DateTime.UtcNow );
		// Goes backwards, so RemoveAt never shifts an index not yet visited.
		for ( int i = info.messages.Count - 1; i >= 0; i-- )
		{
			if ( info.fireTimes[i] > now ) continue;
			info.messages.RemoveAt( i );
			info.fireTimes.RemoveAt( i );
		}
		Save( info );
	}

	private static void Add( NotificationInfo info, string message, double at )
	{
		info.messages.Add( message );
		info.fireTimes.Add( at );
	}

	private static void Save( NotificationInfo info )
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer( typeof( NotificationInfo ) ).Serialize( writer, info );
		PlayerPrefs.SetString( kNotificationData, writer.ToString() );
	}

	private static NotificationInfo Load()
	{
		string data = PlayerPrefs.GetString( kNotificationData, string.Empty );
		// With nothing saved yet, the list starts empty.
		if ( data == string.Empty ) return new NotificationInfo();
		return (NotificationInfo)new XmlSerializer( typeof( NotificationInfo ) ).Deserialize( new StringReader( data ) );
	}
}
