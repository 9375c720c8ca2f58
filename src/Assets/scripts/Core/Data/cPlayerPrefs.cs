using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// The older prefs: gPlayer's objects, read from the old PlayerPrefs keys (or, for a new player, set to the
// economy's defaults), or from the state the server sends.
public static class cPlayerPrefs
{
	private const string kPlayerData = "kPlayerData";

	// true while the player is new (no old prefs): the HUD then starts the prize bar part-filled
	public static bool IsDefaultUser;

	public static void LoadOldPrefsFromDisk()
	{
		InitializeOldPrefsObjectsIfNull();
		string prefString = PlayerPrefs.GetString( kPlayerData, string.Empty );
		if ( prefString == string.Empty )
		{
			IsDefaultUser = true;
			SetDefaultData();
			return;
		}

		IsDefaultUser = false;
		XmlSerializer xmlSerializer = new XmlSerializer( typeof( mPlayer ) );
		gPlayer.data = (mPlayer)xmlSerializer.Deserialize( new StringReader( prefString ) );
		gPlayer.dataExt.Load();
		gPlayer.dataExt2.Load();
	}

	public static void InitializeOldPrefsObjectsIfNull()
	{
		if ( gPlayer.data == null ) gPlayer.data = new mPlayer();
		if ( gPlayer.dataExt == null ) gPlayer.dataExt = new mPlayerExt();
		if ( gPlayer.dataExt2 == null ) gPlayer.dataExt2 = new mPlayerExt2();
		if ( gPlayer.storedPrizes == null ) gPlayer.storedPrizes = new mStoredPrizes();
	}

	public static void LoadPrefsFromServerResponse( mPlayerJson jsonPlayer, Dictionary<string, object> data )
	{
		IsDefaultUser = false;
		gPlayer.data = jsonPlayer.player;
		gPlayer.dataExt = jsonPlayer.playerExt;
		gPlayer.dataExt2.LoadExt2FromServerResponse( data );
	}

	private static void SetDefaultData()
	{
		mPlayer player = new mPlayer();
		player.coins = gEconomy.generalSettings.defaultCoins;
		player.dollars = gEconomy.generalSettings.defaultDollars;
		player.level = 1;
		player.xp = gEconomy.levels.ContainsKey( 1 ) ? gEconomy.levels[1].exp : 0;
		player.soundOn = true;
		player.notificationsOn = true;
		player.karmaType = 1;
		gPlayer.data = player;
		gPlayer.dataExt.SetDefaultData();
		gPlayer.dataExt2.SetDefaultData();
		gPlayer.dataExt2.karmaTypes[0] = 1;
		gPlayer.dataExt2.karmaTypes[1] = (int)cTable.eJungleKarma.MONKEY_DRUMS;
	}
}
