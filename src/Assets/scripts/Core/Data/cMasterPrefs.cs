/*
 * Keeps every saved player value as public properties of one object, serialized with
 * System.Text.Json into a single PlayerPrefs string and loaded lazily by Instance.
 * ConvertOldPrefsToToMaster copies the gPlayer objects into it, and RepopulateAllMasterPrefs
 * reruns that conversion and saves. All saving goes through CopyToPrefs, which stamps LastSaveTime
 * and stores the same JSON that GetStateJsonForServer returns; WriteToDisk adds PlayerPrefs.Save.
 * SetStateFromServerJson swaps the instance for a server copy whose XP is at least the local XP.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

// The player's whole state, kept as one JSON text in PlayerPrefs (and sent to the server as is).
// First started from the older prefs (cPlayerPrefs / gPlayer), which it converts once.
public class cMasterPrefs
{
	/// <summary>
	/// PlayerPrefs key of the whole JSON state; a missing value starts a fresh object.
	/// </summary>
	private const string kMasterPrefs = "kMasterPrefs";
	public const int MaxTables = 5;
	/// <summary>
	/// Index runs 0-29 as (prizeId - 1) * 3 + colour; for example prize 4, colour 2 is index 11.
	/// </summary>
	public const int PrizesPerTable = 30; // 10 prizes x 3 colours

	private static cMasterPrefs instance;
	/// <summary>
	/// IncludeFields lets nested types made only of public fields, such as cUpgradesData.Upgrade,
	/// mQuestCardState and mTableItemState, be written and read.
	/// </summary>
	private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

	public static cMasterPrefs Instance
	{
		get
		{
			if ( instance == null )
			{
				// A missing key gives an empty string and a new object with its defaults;
				// otherwise the saved JSON is read, and properties absent from it keep their
				// initializer values.
				string saved = PlayerPrefs.GetString( kMasterPrefs, string.Empty );
				instance = saved == string.Empty ? new cMasterPrefs() : JsonSerializer.Deserialize<cMasterPrefs>( saved, jsonOptions );
			}
			return instance;
		}
	}

	/// <summary>
	/// Set by ConvertOldPrefsToToMaster and forced true on any state taken from the server.
	/// </summary>
	public bool OldPrefsConverted { get; set; }

	// currencies and progress
	public int Coins { get; set; }
	public int Dollars { get; set; }
	public int GoldBars { get; set; }
	public int Diamonds { get; set; }
	public int SpinTokens { get; set; }
	public int InstantKarmaCount { get; set; }
	public int Level { get; set; } = 1;
	public int XP { get; set; }
	public int CoinScore { get; set; }
	public int PrizeDropperCoins { get; set; }
	public int TableId { get; set; }
	public int TotalPrizesOceanTable { get; set; }
	public DateTime TimeToAwardSpin { get; set; } = DateTime.Now;
	public DateTime LastSaveTime { get; set; } = DateTime.Now;

	// settings
	public bool AfxSoundOn { get; set; } = true;
	public bool MusicOn { get; set; } = true;
	public bool NotificationsOn { get; set; } = true;
	public bool VibrationOn { get; set; } = true;

	// social and store
	public string UserFbId { get; set; } = string.Empty;
	public bool UserLikedUsOnFb { get; set; }
	public string OldUserDeviceToken { get; set; } = string.Empty;
	public bool PaidUserEventSent { get; set; }
	public bool ReviewDialogAccepted { get; set; }
	public int IapCoinsCount { get; set; }
	public int IapCoinsPrice { get; set; }
	public int IapBucksCount { get; set; }
	public int IapBucksPrice { get; set; }
	public int IapGoldbarsCount { get; set; }
	public int IapGoldbarsPrice { get; set; }
	public int IapTokenCount { get; set; }
	public int IapTokenPrice { get; set; }
	public int IapPotionsCount { get; set; }
	public int IapPotionsPrice { get; set; }
	public float LoginDialogShownTime { get; set; }
	public bool LoginDialogCanceled { get; set; }

	// the lab, the prizes, the quests and the karma of each table
	public cUpgradesData.Upgrade[] ChipUpgrades { get; set; } = cUpgradesData.NewSlots();
	public cUpgradesData.Upgrade[] KarmaUpgrades { get; set; } = cUpgradesData.NewSlots();
	public cUpgradesData.Upgrade[] SpecialUpgrades { get; set; } = cUpgradesData.NewSlots();
	/// <summary>
	/// Six levels starting at 1, in the order conversion fills them, from levelPowerupTornado to
	/// levelPowerupSpirt.
	/// </summary>
	public int[] PowerupLevels { get; set; } = { 1, 1, 1, 1, 1, 1 };
	/// <summary>
	/// Totals and consumed counts are kept apart; cPrizeData reports what is held as their
	/// difference.
	/// </summary>
	public int[] PrizeTotals { get; set; } = new int[PrizesPerTable];
	public int[] PrizeConsumed { get; set; } = new int[PrizesPerTable];
	/// <summary>
	/// 64 card states from cQuestData.NewCards, where only cards 0 and 1 start unlocked.
	/// </summary>
	public mQuestCardState[] QuestCards { get; set; } = cQuestData.NewCards();
	/// <summary>
	/// One karma type per table up to MaxTables: table 0 starts at 1, table 1 at MONKEY_DRUMS, the
	/// rest at 0.
	/// </summary>
	public int[] KarmaTypes { get; set; } = { 1, (int)cTable.eJungleKarma.MONKEY_DRUMS, 0, 0, 0 };
	public float[] KarmaFills { get; set; } = new float[MaxTables];
	public int NextPrizeId { get; set; } = 1;
	public int NextPrizeColor { get; set; }
	public List<mPoolPrize> NeededPool { get; set; } = new List<mPoolPrize>();
	public int[] Achievements { get; set; } = new int[100];
	public bool[] HudPrizeVisible { get; set; } = new bool[MaxTables];
	public List<int> TutorialStepsShown { get; set; } = new List<int>();
	public List<mTableItemState> JungleTableItems { get; set; } = new List<mTableItemState>();
	public List<mTableItemState> OceanTableItems { get; set; } = new List<mTableItemState>();

	public bool HaveOldPrefsConvertedToMaster()
	{
		return OldPrefsConverted;
	}

	/// <summary>Takes the state of the older prefs (gPlayer) over.</summary>
	public void ConvertOldPrefsToToMaster()
	{
		mPlayer p = gPlayer.data;
		mPlayerExt ext = gPlayer.dataExt;
		Coins = p.coins;
		Dollars = p.dollars;
		// Math.Max keeps the level at least 1 when the old level is 0 or negative.
		Level = Math.Max( 1, p.level );
		XP = p.xp;
		SpinTokens = p.spinTokens;
		AfxSoundOn = p.soundOn;
		NotificationsOn = p.notificationsOn;
		// Music stays on unless the old text is exactly "false", so a null or other value leaves
		// it on.
		MusicOn = ext.musicState != "false";
		CoinScore = ext.coinScore;
		InstantKarmaCount = ext.instantKarmaCount;
		PrizeDropperCoins = ext.prizeDropperCoins;
		TableId = ext.tableId;
		TotalPrizesOceanTable = ext.totalPrizesForOceanTable;
		TimeToAwardSpin = ext.timeToAwardSpin;
		PaidUserEventSent = ext.paidUserEventSent;
		// Only the exact text "true" counts as accepted.
		ReviewDialogAccepted = ext.appReviewed == "true";
		UserLikedUsOnFb = gPlayer.dataExt2.userLikedUsOnFb;
		PowerupLevels = new[] { ext.levelPowerupTornado, ext.levelPowerupPigme, ext.levelPowerupMonkeyDrum,
			ext.levelPowerupAngryMonkey, ext.levelPowerupFence, ext.levelPowerupSpirt };
		// Cloned so the new state shares no array with gPlayer; a null keeps the 100-entry
		// default.
		if ( ext.achievements != null ) Achievements = (int[])ext.achievements.Clone();
		// The old cards are taken only when the array exists and its first entry is set; this
		// array is shared with gPlayer, not cloned.
		if ( ext.questCardsExt != null && ext.questCardsExt[0] != null ) QuestCards = ext.questCardsExt;
		LoginDialogShownTime = ext.loginDailogShownTime;
		LoginDialogCanceled = ext.loginDailogCanceled != 0;
		// Levels fill slots in argument order: ChipUpgrades[0] gets levelBonusCoin, [9]
		// levelJokerCoin.
		SetLevels( ChipUpgrades, p.levelBonusCoin, p.levelXPCoin, p.levelMagnetCoin, p.levelKarmaCoin, p.levelCoinBlitz,
			p.levelCometCoin, p.levelSidePortalCoin, p.levelPrizeCoin, p.levelPremiumCoin, p.levelJokerCoin );
		// Four levels each, so slots 4 to 9 of these tabs keep their current levels.
		SetLevels( KarmaUpgrades, p.levelPowerupCoinCage, p.levelPowerupCoinQuake, p.levelPowerupMegaDozer, p.levelPowerupCoinCannon );
		SetLevels( SpecialUpgrades, p.levelCoinRegenTime, p.levelCoinRegenTotal, p.levelPrizeLuck, p.levelSpecialCoinLuck );
		// The cloned arrays take their lengths from the old data, not from MaxTables.
		KarmaTypes = (int[])gPlayer.dataExt2.karmaTypes.Clone();
		KarmaFills = (float[])gPlayer.dataExt2.karmaFills.Clone();
		// the old player kept the current table's karma on mPlayer
		KarmaTypes[TableId] = p.karmaType;
		KarmaFills[TableId] = p.karma;
		// A null ocean list leaves OceanTableItems as it was; the jungle list is always copied
		// into a new List.
		if ( p.tableItems != null ) OceanTableItems = new List<mTableItemState>( p.tableItems );
		JungleTableItems = new List<mTableItemState>( ext.tableItems_Jungle );
		// Rebuilds both prize arrays from zero, dropping any counts already in them.
		ConvertStoredPrizes( gPlayer.storedPrizes );
		OldPrefsConverted = true;
	}

	private static void SetLevels( cUpgradesData.Upgrade[] slots, params int[] levels )
	{
		// Writes levels[i] into slots[i] in place; slots past the given levels are left alone.
		for ( int i = 0; i < levels.Length; i++ ) slots[i].upgradelevel = levels[i];
	}

	private void ConvertStoredPrizes( mStoredPrizes stored )
	{
		// prizes[k] holds prize k+1, indexed as [table, colour].
		mPrizeStored[][,] prizes = { stored.prize1, stored.prize2, stored.prize3, stored.prize4, stored.prize5,
			stored.prize6, stored.prize7, stored.prize8, stored.prize9, stored.prize10 };
		// both tables' prizes go into the one collection
		PrizeTotals = new int[PrizesPerTable];
		PrizeConsumed = new int[PrizesPerTable];
		// Because cPrizeData.Index ignores the table, both tables add into the same index: ocean
		// and jungle prize 3, colour 1 both go to index 7.
		for ( int table = 0; table < 2; table++ )
			for ( int prize = 0; prize < 10; prize++ )
				for ( int color = 0; color < 3; color++ )
				{
					mPrizeStored item = prizes[prize][table, color];
					int index = cPrizeData.Index( table, prize + 1, color );
					// A missing grid entry counts as zero.
					PrizeTotals[index] += item == null ? 0 : item.totalCount;
					PrizeConsumed[index] += item == null ? 0 : item.consumedCount;
				}
	}

	/// <summary>After the older prefs were loaded again (from the server's XML state): converts them anew and saves.</summary>
	public void RepopulateAllMasterPrefs()
	{
		// Conversion overwrites every converted field before the result is stored and saved.
		ConvertOldPrefsToToMaster();
		WriteToDisk();
	}

	/// <summary>Puts what lies on the table in play, with the rest of the state, into PlayerPrefs (which Unity
	/// writes at quit); the other table's items stay as they were saved.</summary>
	public void CopyTableItemsToPrefsData()
	{
		// Only the table in play is rebuilt from gSimulation; ToStates skips entries whose
		// instance is null.
		if ( cTable.IsOceanTable() ) OceanTableItems = ToStates( gSimulation.tableItems_Ocean );
		else JungleTableItems = ToStates( gSimulation.tableItems_Jungle );
		CopyToPrefs();
	}

	private static List<mTableItemState> ToStates( List<mTableInstance> items )
	{
		List<mTableItemState> states = new List<mTableItemState>();
		foreach ( mTableInstance item in items )
			if ( item.instance != null ) states.Add( new mTableItemState( item.prefabName, item.instance.transform ) );
		return states;
	}

	public void WriteToDisk()
	{
		CopyToPrefs();
		PlayerPrefs.Save();
	}

	private void CopyToPrefs()
	{
		// Stamped before serializing, so the stored JSON carries this save's time.
		LastSaveTime = DateTime.Now;
		PlayerPrefs.SetString( kMasterPrefs, GetStateJsonForServer() );
	}

	public string GetStateJsonForServer()
	{
		// Static members are not written, so the singleton field and the options stay out of the
		// JSON.
		return JsonSerializer.Serialize( this, jsonOptions );
	}

	/// <summary>Takes the state the server keeps: "" when taken, "Server State Outdated." when the local state is
	/// further on (and kept), or why it was refused.</summary>
	public string SetStateFromServerJson( string json )
	{
		cMasterPrefs server;
		// A parse failure comes back as text rather than as an exception.
		try { server = JsonSerializer.Deserialize<cMasterPrefs>( json, jsonOptions ); }
		catch ( Exception e ) { return "Unable to parse server state: " + e.Message; }
		if ( server == null ) return "Server state is empty.";
		// Refused only when both ids are non-empty and differ; an empty id on either side lets the
		// state through.
		if ( !string.IsNullOrEmpty( UserFbId ) && !string.IsNullOrEmpty( server.UserFbId ) && UserFbId != server.UserFbId )
			return "local and server facebook Ids mismatch.";
		// Equal XP takes the server state: with local XP 500, a server at 499 is refused and one
		// at 500 is taken.
		if ( server.XP < XP ) return "Server State Outdated.";
		// A server state without a Facebook id keeps the local one.
		server.UserFbId = string.IsNullOrEmpty( server.UserFbId ) ? UserFbId : server.UserFbId;
		server.OldPrefsConverted = true;
		// Replaces the singleton, so references still held to the old object no longer reach the
		// state Instance returns.
		instance = server;
		server.WriteToDisk();
		return string.Empty;
	}

	/// <summary>
	/// Ids index the arrays directly: Achievements holds 100 entries, HudPrizeVisible MaxTables.
	/// </summary>
	public int GetAchievement( int id ) { return Achievements[id]; }
	public void SetAchievement( int id, int state ) { Achievements[id] = state; }
	public bool GetHudPrizeVisible( int tableId ) { return HudPrizeVisible[tableId]; }
	public void SetHudPrizeVisible( int tableId, bool visible ) { HudPrizeVisible[tableId] = visible; }
	public void SetReviewDialogAccepted() { ReviewDialogAccepted = true; WriteToDisk(); }
}
