/*
 * Holds the player's extended saved state and reads it from Unity PlayerPrefs, using a per-key
 * default whenever a key is absent and XmlSerializer for stored arrays, lists and dates. Load also
 * rewrites global state: it refills gPlayer.storedPrizes, recomputes gPlayer.data.xp from the
 * saved progress fraction and sets gSimulation.currentTier. While isUpdatedToJungleTable reads
 * false, Load instead migrates prizes from gPlayer.data and the four old quest cards into the
 * 64-card array, then returns early. SetDefaultData resets fields for a fresh player. Neither
 * method writes prefs; ClearJunkPoolPrefsOnDisk only blanks three pool keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System;


using UnityEngine;
using DebugUtility;

using P31RestKit;

public class mPlayerExt
{
	#region Constants
	/// <summary>
	/// Matches the first dimension of every prize grid in mStoredPrizes, which holds two tables.
	/// </summary>
	public const int numberOfTables=2;
	private const string kExtPrefCoinScore = "kExtPrefCoinScore";
	private const string kNotificationData = "NotificationData";
	
	private const string kAppReviewed = "kAppReviewed";
	
	private const string kXPUpdate = "kXPUpdate1";
	private const string kNewUserPrizeList = "kNewUserPrizeList";
	
	private const string kCoinScore = "kCoinScore";
	private const string kInstantKarma = "kInstantKarmaCount";
	private const string kBonusCoins = "kBonusCoins";
	private const string kQuestCardsState = "kQuestCardsState";
	private const string kQuestCardsStateExt = "kQuestCardsStateExt";
	private const string kMusicState = "kMusicState";
	private const string kKarmaUpgrades = "kKarmaUpgrades";
	private const string kLevelPowerupTornado = "kLevelPowerupTornado";
	private const string kLevelPowerupSpirt = "kLevelPowerupSpirt";
	private const string kLevelPowerupPigme = "kLevelPowerupPigme";
	private const string kLevelPowerupMonkeyDrum = "kLevelPowerupMonkeyDrum";
	private const string kLevelPowerupAngryMonkey = "kLevelPowerupAngryMonkey";
	private const string kLevelPowerupFence = "kLevelPowerupFence";
	
	private const string kAchievements = "kAchievements";
	private const string kLoginDlgShown = "kLoginDlgShown";
	private const string kLoginDlgCanceled = "kLoginDlgCanceled";
	
	private const string kXPToNextLevel = "kXPToNextLevel";
	private const string kXPProgress = "kXPProgress";
	private const string kAppVersion = "kAppVersion";
	private const string kFreeSpinWaitTimer = "kFreeSpinWaitTimer";
	private const string kAjustChipsLevel = "kAjustChipsLevel";
	private const string kGetPoolList = "kGetPoolList";
	private const string kIsPayingUser = "kIsPayingUser";
	private const string kPaidUserEventSent = "kPaidUserEventSent";
	private const string kFbRetriveDialogShown = "kFbRetriveDialogShown";
	private const string kHallOfFameDialogShown = "kHallOfFameDialogShown";
	private const string kJungleUnlockDialogShown = "kJungleUnlockDialogShown";
	private const string kJungleLoadedFirstTime = "kJungleLoadedFirstTime";
	private const string kCurrentTier = "kCurrentTier";
	private const string kSetPrizeBar = "kSetPrizeBar";
	private const string kIsUpdatedToJungleTable = "kIsUpdatedToJungleTable";
	private const string kLastSpawnedPrizeId = "kLastSpawnedPrizeId";
	private const string kTimeToAwardSpin = "kTimeToAwardSpin";
	private const string KMaxLevelChipCount = "KMaxLevelChipCount";
	private const string KTotalPrizesForOceanTable = "KTotalPrizesForOceanTable";
	
	private const string kAnalyticsBucketStart = "kAnalyticsBucketStart"; 
	private const string kAnalyticsBucketCap = "kAnalyticsBucketCap";
	private const string kAnalyticsLastTimeStamp = "kAnalyticsLastTimeStamp"; 
	private const string kAnalyticsSessionCount = "kAnalyticsSessionCount";
	private const string kAnalyticsBankedCoins = "kAnalyticsBankedCoins";
	private const string kAnalyticsDroppedPrizes = "kAnalyticsDroppedPrizes";
	private const string kAnalyticsTapJoyCoins = "kAnalyticsTapJoyCoins";
	private const string kAnalyticsAdColonyCoins = "kAnalyticsAdColonyCoins";
	private const string kAnalyticsAdColonyBucks = "kAnalyticsAdColonyBucks";
	private const string kAnalyticsAdColonyTokens = "kAnalyticsAdColonyTokens";
	private const string kAnalyticsFlurryCoins = "kAnalyticsFlurryCoins";
	private const string kAnalyticsPrizeSellCoins = "kAnalyticsPrizeSellCoins";
	private const string kAnalyticsPrizeSellBucks = "kAnalyticsPrizeSellBucks";
	private const string kAnalyticsQuestTimer = "kAnalyticsQuestTimer";
	private const string kAnalyticsQuestInProgress = "kAnalyticsQuestInProgress";
	private const string kAnalyticsOldQuestInProgress = "kAnalyticsOldQuestInProgress";
	
	private const string kSpawnPool = "kSpawnPool";
	private const string kVodoSpawnPool = "kVodoSpawnPool";
	private const string kNotNeededPool = "kNotNeededPool";
	private const string kRecentPrizes = "kRecentPrizes";
	private const string kVodoRecentPrizes = "kVodoRecentPrizes";
	
	private const string kTableItems_Jungle = "kTableItems_Jungle";
	private const string kUserId = "kUserId";
	private const string kTableId = "kTableId";
	private const string kPrizeDroperCoins = "kPrizeDroperCoins";
	
	/// <summary>
	/// Key prefix for stored prize cells; mStoredPrizes.LoadArray appends table, quadrant and prize
	/// id as digits, so table 1, quadrant 2, prize 10 reads key kStoredPrizes1210.
	/// </summary>
	public static string kStoredPrizes = "kStoredPrizes";
	
	/// <summary>
	/// Load passes this as the default to LoadString, and comparing the result against it is how
	/// Load decides that a key is absent.
	/// </summary>
	public const string kStringNotFound = "";
	private const int kIntNotFound = 0;
	private const float kFloatNotFound = 0f;
	private const double kDoubleNotFound = 0;
	private const bool kBoolNotFound = false;
	/// <summary>
	/// Default for musicState, both here and in Load when the key is absent.
	/// </summary>
	public const string kMusicStateNotFound = "true";
	public const int kTableIdNotFound = 0;
	
	/// <summary>
	/// An instance field, so its value is captured when this object is built; an absent
	/// kTimeToAwardSpin therefore loads as that construction time, not as the time of Load.
	/// </summary>
	DateTime kDateTimeNotFound = DateTime.Now;
	/// <summary>
	/// LoadBool treats only a stored string exactly equal to this as true; any other non-empty text
	/// loads as false.
	/// </summary>
	public string kStringTrue = "true";
	public string kStringFalse = "false";
	#endregion
	
	#region Variables
	public float spawnCometCoin;
	public float loginDailogShownTime;
	public int loginDailogCanceled;
	public int bonusCoins;

	public mQuestCardState[] questCards = new mQuestCardState[4];
	
	public cNotifications.NotificationInfo notificationInfo;
		
	public List<mPoolPrize> spawnPool = new List<mPoolPrize>();
	public List<mPoolPrize> vodooSpawnPool = new List<mPoolPrize>();
	public List<mPoolPrize> notNeededPool = new List<mPoolPrize>();
	public List<mPoolPrize> recentPrizes = new List<mPoolPrize>();
	public List<mPoolPrize> vodoRecentPrizes = new List<mPoolPrize>();
	
	public List<mTableItem> tableItems_Jungle = new List<mTableItem>();
	
	public string musicState = kMusicStateNotFound;
    public string appReviewed = string.Empty;
	
	public int coinScore;
	public int instantKarmaCount;

	
	/// <summary>
	/// -1 marks a fresh, unloaded object; Load replaces it with the stored value, or with 0 when
	/// the key is absent.
	/// </summary>
	public int XPToNextLevel = -1;
	public float XPProgress = -1f ;
	
	/// <summary>
	/// Sixty-four cards of twelve cells each, filled by InitializeQuestCard; migration copies the
	/// four old cards into slots 0 to 3.
	/// </summary>
	public mQuestCardState[] questCardsExt = new mQuestCardState[64];

	public mUpgradeSlot[] karmaUpgrades = new mUpgradeSlot[100];
	
	public int levelPowerupTornado = 1;
	public int levelPowerupSpirt= 1;
	public int levelPowerupPigme= 1;
	public int levelPowerupMonkeyDrum= 1;
	public int levelPowerupAngryMonkey = 1;    
	public int levelPowerupFence = 1;
	
	public int[] achievements = new int[100];


	public double freeSpinWaitTimer;
	public bool adjustChipsLevel = true;
	public bool getPoolList = true;
	public bool isPayingUser = false;
	public bool paidUserEventSent = false;
	
	public bool fbRetriveDialogShown = false;
	public bool hallOfFameDialogShown = false;
	public bool jungleUnlockDialogShown = false;
	
	public bool setPrizeBar = true;
	
	public int lastSpawnedPrizeId = 1; // unique increasing number starting from 1
	public bool isUpdatedToJungleTable = false;
	public DateTime timeToAwardSpin = DateTime.Now;
	public int tableId;

	public int maxLevelChipCount;
	public int totalPrizesForOceanTable;
	
	// Pref constant variables
    public string userId = string.Empty;
	
	// Analytics
	
	// For bucketing
	public int analyticsBucketStart = -1;
	/// <summary>
	/// Load and SetDefaultData use the same -1 start and 10 cap, so these defaults should change
	/// together.
	/// </summary>
	public int analyticsBucketCap = 10;
	
	// Standard session metrics
	public double analyticsLastTimeStamp;
	public int analyticsSessionCount;
	
	
	public int analyticsBankedCoins;
	public int analyticsDroppedPrizes;
	
	public int analyticsTapJoyCoins;
	public int analyticsAdColonyCoins;
	public int analyticsAdColonyBucks;
	public int analyticsAdColonyTokens;
	public int analyticsFlurryCoins;
	public int analyticsPrizeSellCoins;
	public int analyticsPrizeSellBucks;
	
	public double analyticsQuestTimer;
	public int prizeDropperCoins;
	/// <summary>
	/// Load overwrites this with the stored value, or with kStringNotFound when the key is absent,
	/// so the release version survives only through SetDefaultData.
	/// </summary>
	public string appVersion = gSimulation.releaseVersion;
	/// <summary>
	/// Starts as "false" here and in SetDefaultData, but Load falls back to kStringNotFound when
	/// the key is absent.
	/// </summary>
	public string analyticsQuestInProgress ="false";
	public string analyticsOldQuestInProgress = string.Empty;
	#endregion
	
	#region Interface
	/// <summary>
	/// Reads every field in a fixed order. Stored prizes load first because the migration branch
	/// writes into table 0 of gPlayer.storedPrizes, and loading them afterwards would reallocate
	/// the grids and lose those entries. XP progress is read before the xp block that needs it.
	/// Both return paths return true. Malformed XML or number text makes a deserializer or Convert
	/// throw out of Load.
	/// </summary>
	public bool Load()
	{
		 LoadStoredPrizes();
		 XPProgress = LoadFloat(kXPProgress, kFloatNotFound);
				
		  // The block reads gEconomy.levels at level+1, so it runs only below level 999.
		  if(gPlayer.data.level<999)
		  {
			XPToNextLevel = LoadInt(kXPToNextLevel, kIntNotFound);
			float cExp, nExp, diff, progress = 0;
			// A zero here means the key was absent, since kIntNotFound is the default; xp is then
			// set 95% of the way through the current level.
			if(XPToNextLevel == 0)
			{
				DebugUtility.Debug.Log("Existing player and pref xptonextlevel not found.......");
				progress = 0.95f;
			}
			else if(XPToNextLevel != gEconomy.levels[gPlayer.data.level+1].exp)
			{
				// Reached when the stored threshold no longer equals the next level's exp; if it
				// still matches, progress stays 0 and xp is left as loaded.
				progress = XPProgress;
			}
			
			// A progress of 0, including a saved fraction of 0, leaves gPlayer.data.xp untouched.
			if(progress != 0)
			{		
				cExp = (float)gEconomy.levels[gPlayer.data.level].exp;
				nExp = (float)gEconomy.levels[gPlayer.data.level+1].exp;
				diff = nExp - cExp;

														
				// Linear interpolation between the two level thresholds, truncated by the int
				// cast: with exp 1000 for this level, 2000 for the next and progress 0.95, diff is
				// 1000 and xp becomes 1950.
				gPlayer.data.xp = (int) (diff * progress + cExp);
			}
		  }
		
		string prefString = string.Empty;
		prefString = LoadString(kNotificationData, kStringNotFound);
		XmlSerializer xmlSerializer;
		StringReader stringReader;
		
		// When the key is absent, notificationInfo keeps its current value, which is null on a
		// newly built object.
		if(prefString != kStringNotFound)
        {
			xmlSerializer = new XmlSerializer(typeof(cNotifications.NotificationInfo));
			stringReader = new StringReader(prefString);
		
			notificationInfo = (cNotifications.NotificationInfo)xmlSerializer.Deserialize(stringReader);
		}
        
        prefString = LoadString(kKarmaUpgrades, kStringNotFound);
        if (prefString != kStringNotFound)
        {
            xmlSerializer = new XmlSerializer(typeof(mUpgradeSlot[]));
            stringReader = new StringReader(prefString);

            // The deserialized array's length comes from the stored XML, so it need not be 100.
            karmaUpgrades = (mUpgradeSlot[])xmlSerializer.Deserialize(stringReader);
        }
        else
        {
            InitializeKarmaUpgrades();
        }
		
        prefString = LoadString(kAchievements, kStringNotFound);
        if (prefString != kStringNotFound)
        {
            xmlSerializer = new XmlSerializer(typeof(int[]));
            stringReader = new StringReader(prefString);

            achievements = (int[])xmlSerializer.Deserialize(stringReader);
        }
        else
        {
            InitializeAchievements();
		}

		// An absent key leaves tableItems_Jungle as it is, which is an empty list on a newly built
		// object.
		prefString = LoadString(kTableItems_Jungle, kStringNotFound);
        if (prefString != kStringNotFound)
        {
            xmlSerializer = new XmlSerializer(typeof(List<mTableItem>));
            stringReader = new StringReader(prefString);
            tableItems_Jungle = (List<mTableItem>)xmlSerializer.Deserialize(stringReader);
		}

		musicState = LoadString(kMusicState, kMusicStateNotFound);
		appReviewed = LoadString(kAppReviewed, kStringNotFound);
		
		// mPlayerExt2 indexes its five-slot karma arrays with this value, so it must stay within 0
		// to 4.
		tableId=LoadInt(kTableId, kTableIdNotFound);
		
		coinScore = LoadInt(kCoinScore, kIntNotFound);
		prizeDropperCoins = LoadInt(kPrizeDroperCoins, kIntNotFound);
		instantKarmaCount = LoadInt(kInstantKarma, kIntNotFound);
		// Read again so XPToNextLevel is set even at level 999 or above, where the xp block is
		// skipped.
		XPToNextLevel = LoadInt(kXPToNextLevel, kIntNotFound);
		bonusCoins = LoadInt(kBonusCoins, kIntNotFound);
		totalPrizesForOceanTable = LoadInt(KTotalPrizesForOceanTable, kIntNotFound);
		// Analytics Load
		analyticsBucketStart = LoadInt(kAnalyticsBucketStart, -1);
		analyticsBucketCap = LoadInt(kAnalyticsBucketCap, 10);
		analyticsSessionCount = LoadInt(kAnalyticsSessionCount, kIntNotFound);
		
		analyticsBankedCoins = LoadInt(kAnalyticsBankedCoins, kIntNotFound);
		analyticsDroppedPrizes = LoadInt(kAnalyticsDroppedPrizes, kIntNotFound);
		
		analyticsTapJoyCoins = LoadInt(kAnalyticsTapJoyCoins, kIntNotFound);
		analyticsAdColonyCoins = LoadInt(kAnalyticsAdColonyCoins, kIntNotFound);
		analyticsAdColonyBucks = LoadInt(kAnalyticsAdColonyBucks, kIntNotFound);
		analyticsAdColonyTokens = LoadInt(kAnalyticsAdColonyTokens, kIntNotFound);
		analyticsFlurryCoins = LoadInt(kAnalyticsFlurryCoins, kIntNotFound);
		analyticsPrizeSellCoins = LoadInt(kAnalyticsPrizeSellCoins, kIntNotFound);
		analyticsPrizeSellBucks = LoadInt(kAnalyticsPrizeSellBucks, kIntNotFound);
		
		// LoadDouble returns 0 for an absent key whatever default is passed, which matches
		// kDoubleNotFound here.
		analyticsQuestTimer = LoadDouble(kAnalyticsQuestTimer, kDoubleNotFound);
		analyticsLastTimeStamp = LoadDouble(kAnalyticsLastTimeStamp, kDoubleNotFound);
		analyticsQuestInProgress = LoadString(kAnalyticsQuestInProgress, kStringNotFound);
		analyticsOldQuestInProgress = LoadString(kAnalyticsOldQuestInProgress, kStringNotFound);
		
		// Qick Power Ups
		levelPowerupTornado = LoadInt(kLevelPowerupTornado, 1);
		// Powerup levels default to 1 when absent, the same as the field initialisers and
		// SetDefaultData.
		levelPowerupSpirt = LoadInt(kLevelPowerupSpirt, 1);
		levelPowerupPigme = LoadInt(kLevelPowerupPigme, 1);
		levelPowerupFence = LoadInt(kLevelPowerupFence, 1);
		levelPowerupMonkeyDrum = LoadInt(kLevelPowerupMonkeyDrum, 1);
		levelPowerupAngryMonkey = LoadInt(kLevelPowerupAngryMonkey, 1);
	
		// An absent key falls back to the current Unix timestamp minus 25*60*60 = 90000, cast to
		// float.
		loginDailogShownTime = LoadFloat(kLoginDlgShown, (float)(cNotifications.ConvertToUnixTimestamp(DateTime.UtcNow)-(25*60*60)));
		loginDailogCanceled = LoadInt(kLoginDlgCanceled, kIntNotFound);
		
		// Get PlayerPrefConstants
		userId = LoadString(kUserId, kStringNotFound);
		// Stored as an XML-serialized DateTime; an absent key falls back to kDateTimeNotFound.
		timeToAwardSpin = LoadDateTime(kTimeToAwardSpin, kDateTimeNotFound);
		appVersion = LoadString(kAppVersion, kStringNotFound);
		freeSpinWaitTimer = LoadDouble(kFreeSpinWaitTimer, kDoubleNotFound);
		adjustChipsLevel = LoadBool(kAjustChipsLevel, true);
		
		isPayingUser = LoadBool(kIsPayingUser, kBoolNotFound);
		paidUserEventSent = LoadBool(kPaidUserEventSent, kBoolNotFound);
		fbRetriveDialogShown = LoadBool(kFbRetriveDialogShown, kBoolNotFound);
		hallOfFameDialogShown = LoadBool(kHallOfFameDialogShown, kBoolNotFound);
		jungleUnlockDialogShown = LoadBool(kJungleUnlockDialogShown, kBoolNotFound);
		setPrizeBar = LoadBool(kSetPrizeBar ,true);
		isUpdatedToJungleTable = LoadBool(kIsUpdatedToJungleTable,kBoolNotFound);
		// Sets global tier state directly, defaulting to tier 1.
		gSimulation.currentTier = LoadInt(kCurrentTier,1);
		
		// Migration path for saves without the upgrade flag. It returns before kQuestCardsStateExt
		// is read, so questCardsExt comes only from defaults and the old four-card data.
		if(!isUpdatedToJungleTable)
		{
			// For old users copy previously stored prizes and quest cards
			getPreviouslyStoredPrizes();
			
			// Builds all 64 default cards first so that slots 0 to 3 exist before the old card
			// data is copied over them.
			InitializeQuestCard();
			
			prefString = LoadString(kQuestCardsState, kStringNotFound);
			mQuestCardState[] cards = new mQuestCardState[4];
			
			if(prefString!=kStringNotFound)
			{
				xmlSerializer = new XmlSerializer(typeof(mQuestCardState[]));
				stringReader = new StringReader(prefString);
				
				cards = (mQuestCardState[])xmlSerializer.Deserialize(stringReader);
				
				// Copies exactly four cards and twelve cells each, so the stored old array must
				// hold at least four cards with at least twelve cells each, or indexing throws.
				for(int i = 0; i < 4; i++)
				{
					questCardsExt[i].Id = cards[i].Id;
					
					questCardsExt[i].cardLockState = cards[i].cardLockState;
					questCardsExt[i].cardRevealState = cards[i].cardRevealState;
				
					for(int j = 0; j < 12; j++)
					{
						
						// Copies cell values into the new card's own array rather than sharing the
						// old one.
						questCardsExt[i].cellsStateList[j] = cards[i].cellsStateList[j];
					}
				}
			}
			// The flag is set only in memory; Load writes nothing back to PlayerPrefs.
			isUpdatedToJungleTable = true;
			return true;
		}
		
		prefString = LoadString(kQuestCardsStateExt, kStringNotFound);
		if(prefString!=kStringNotFound)
		{
			xmlSerializer = new XmlSerializer(typeof(mQuestCardState[]));
			stringReader = new StringReader(prefString);
			
			questCardsExt = (mQuestCardState[])xmlSerializer.Deserialize(stringReader);
			
		}
		else
		{
			InitializeQuestCard();
		}
		
		return true;
	}

	/// <summary>
	/// Overwrites kSpawnPool, kVodoSpawnPool and kNotNeededPool with empty strings rather than
	/// deleting them; kRecentPrizes and kVodoRecentPrizes are left alone.
	/// </summary>
	public void ClearJunkPoolPrefsOnDisk()
	{
		string tempStringPrefs = string.Empty;
        PlayerPrefs.SetString(kSpawnPool, tempStringPrefs);
        PlayerPrefs.SetString(kVodoSpawnPool,tempStringPrefs);
        PlayerPrefs.SetString(kNotNeededPool,tempStringPrefs);
	}
	
	/// <summary>
	/// Replaces all 64 quest-card slots with new cards in which only card 0 is unlocked and every
	/// cell is false; cardRevealState keeps its default.
	/// </summary>
	void InitializeQuestCard()
	{
		mQuestCardState c;

		for(int i = 0; i < 64; i++)
		{
			 c = new mQuestCardState();
			c.Id = i;// this decides positions
			if(i==0){
				c.cardLockState = false;
			}
			else{
				c.cardLockState = true;
			}
			c.cellsStateList = new bool[12];
			for(int j = 0; j < 12; j++)
			{
						
				c.cellsStateList[j] = false;
			}
			questCardsExt[i]=c;
		}
	}
	
	/// <summary>
	/// Sets the first 100 upgrade slots to SlotState.none with a research start of now, writing
	/// each element in place; the array must hold at least 100 entries.
	/// </summary>
	void InitializeKarmaUpgrades()
	{
		for(int i = 0; i < 100; i++)
		{
			karmaUpgrades[i].slotState = SlotState.none;
			karmaUpgrades[i].researchStartTime = DateTime.Now;
		}
	}
	
	/// <summary>
	/// Zeroes the first 100 achievement counters of whichever array is current.
	/// </summary>
	void InitializeAchievements()
	{
		for(int i = 0; i < 100; i++)
		{
			achievements[i] = 0;
		}
	}
	
	#region Load functionality

    /// <summary>
    /// These wrappers return defaultValue when the key is absent; LoadDouble, LoadBool and
    /// LoadDateTime instead parse values that are stored as strings.
    /// </summary>
    private int LoadInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    private string LoadString(string key, string defaultValue)
    {

        return PlayerPrefs.GetString(key, defaultValue);
    }

    private float LoadFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    private double LoadDouble(string key, double defaultValue)
    {
        string doubleDataString = PlayerPrefs.GetString(key, string.Empty);

        if (doubleDataString.Equals(string.Empty))
        {
            return 0;
        }

        return System.Convert.ToDouble(doubleDataString);
        
    }
	
	/// <summary>
	/// The comparison is ordinal and case-sensitive, so a stored "True" loads as false.
	/// </summary>
	private bool LoadBool(string key, bool defaultValue){
		
		string boolDataString = PlayerPrefs.GetString(key, string.Empty);
		if(boolDataString.Equals(string.Empty))
		{
			return defaultValue;
		}
		
		if(boolDataString.Equals(kStringTrue)){
			 return true;
		}
		else{
			 return false;
		}
	}

    private DateTime LoadDateTime(string key, DateTime defaultValue)
    {
        string prefString = PlayerPrefs.GetString(key, string.Empty);
        if (prefString.Equals(string.Empty))
        {
            return defaultValue;
        }

        XmlSerializer xmlSerializer = new XmlSerializer(typeof(DateTime));
        StringReader stringReader = new StringReader(prefString);
        return (DateTime)xmlSerializer.Deserialize(stringReader);
    }
		
	/// <summary>
	/// Delegates to mStoredPrizes.LoadPrizeData on the global instance, which reallocates and
	/// refills all ten prize grids.
	/// </summary>
	private void LoadStoredPrizes(){
		
			gPlayer.storedPrizes.LoadPrizeData();
	}
	
	
    /// <summary>
    /// Copies the three quadrant entries of each of the ten old gPlayer.data prize arrays into
    /// table row 0 of gPlayer.storedPrizes; row 1 is untouched.
    /// </summary>
    private mStoredPrizes getPreviouslyStoredPrizes()
    {
        DebugUtility.Debug.Log("*********** Get Previously Stored Prizes");
		mStoredPrizes retVal = new mStoredPrizes();
		
		for (int count =0; count < 3; count++) {
			gPlayer.storedPrizes.prize1[0,count] = gPlayer.data.prize1[count];
			gPlayer.storedPrizes.prize2[0,count] = gPlayer.data.prize2[count];
			gPlayer.storedPrizes.prize3[0,count] = gPlayer.data.prize3[count];
			gPlayer.storedPrizes.prize4[0,count] = gPlayer.data.prize4[count];
			gPlayer.storedPrizes.prize5[0,count] = gPlayer.data.prize5[count];
			gPlayer.storedPrizes.prize6[0,count] = gPlayer.data.prize6[count];
			gPlayer.storedPrizes.prize7[0,count] = gPlayer.data.prize7[count];
			gPlayer.storedPrizes.prize8[0,count] = gPlayer.data.prize8[count];
			gPlayer.storedPrizes.prize9[0,count] = gPlayer.data.prize9[count];
			gPlayer.storedPrizes.prize10[0,count] = gPlayer.data.prize10[count];
		}
		return retVal;
	}
	#endregion
	
	/// <summary>
	/// Resets fields to new-player values, for example 30 bonus coins and 3 instant karma; userId,
	/// isPayingUser, timeToAwardSpin and notificationInfo keep their values.
	/// </summary>
	public void SetDefaultData(){
        spawnCometCoin = 0;
		loginDailogShownTime = 0;
		loginDailogCanceled = 0;
		bonusCoins = 30;
		adjustChipsLevel = true;
		cNotifications.NotificationInfo info = new cNotifications.NotificationInfo();
		coinScore = 0;

		
		instantKarmaCount = 3;
		
        musicState = kMusicStateNotFound;
        appReviewed = string.Empty;
		
        XPToNextLevel = -1;
        XPProgress = -1f ;
		
		questCardsExt = new mQuestCardState[64];
		// karmaUpgrades and achievements are reallocated but not run through their Initialize
		// methods.
		karmaUpgrades = new mUpgradeSlot[100];
		
		levelPowerupTornado = 1;
		levelPowerupSpirt = 1;
		levelPowerupFence = 1;
		levelPowerupMonkeyDrum = 1;
		levelPowerupAngryMonkey = 1;
		levelPowerupPigme = 1;
		
		
		achievements = new int[100];
		
		freeSpinWaitTimer = 0; 
		// Marks the fresh data as already being in the 64-card layout.
		isUpdatedToJungleTable = true;
		
		// Analytics
		analyticsBucketStart = -1;
		analyticsBucketCap = 10;
		analyticsLastTimeStamp = 0;
		analyticsSessionCount = 0;
		
		analyticsBankedCoins = 0;
		analyticsDroppedPrizes = 0;
		
		analyticsTapJoyCoins = 0;
		analyticsAdColonyCoins = 0;
		analyticsAdColonyBucks = 0;
		analyticsAdColonyTokens = 0;
		analyticsFlurryCoins = 0;
		analyticsPrizeSellCoins = 0;
		analyticsPrizeSellBucks = 0;
		analyticsQuestTimer = 0;
		prizeDropperCoins = 0;
		
		appVersion = gSimulation.releaseVersion;
		
		analyticsOldQuestInProgress=string.Empty;
		analyticsQuestInProgress ="false";
		// Initialize Cards
		
		#region Initialize Cards***************************************
		InitializeQuestCard();
		#endregion
		
		#region clear tracked prizes
		// Replaces the global prize store, so every prize cell becomes null until it is loaded or
		// filled from a server array.
		gPlayer.storedPrizes = new mStoredPrizes();
		tableId = kTableIdNotFound;
		tableItems_Jungle = new List<mTableItem>();
		#endregion
	}
	#endregion
}
