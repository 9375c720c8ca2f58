/*
	A global struct that represents values for Dozer App
*/
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Process-wide settings and runtime counters; every field is static and mutable, so a change made
/// anywhere is seen by every reader.
/// </summary>
public static class gSimulation
{
	//Settings
	public const string APPID	= "CP_Jungle";

	//Tiers
	public const int cannonTier			= 1;
	/// <summary>
	/// Tier numbers run 1 to 8 in sequence, continuing from cannonTier above.
	/// </summary>
	public const int shieldTier			= 2;
	public const int dozerTier			= 3;
	public const int tornadoTier		= 4;
	public const int pigmyTier			= 5;
	public const int angryMonkeyTier	= 6;
	public const int fenceTier			= 7;
	public const int spirtTier			= 8;

	public static string	helpURL				= "http://help.example/";
	public static string	checkVersionURL		= "http://www.google.com.pk/";
	public static string	goodleStoreURL		= "https://play.google.com/store/apps/details?id=com.dorrovex.jungle.dozer.coin.story.google";
	public static string	amazonURL			= "http://www.amazon.com/gp/product/B00CEBKMN8";
	public static string	appStoreURL			= "https://itunes.apple.com/app/coin-party/id586575092";
	public static string	Wp8StoreURL			= "https://www.windowsphone.com/en-us/store/app/coin-party/a4e97485-d38a-4e39-b76a-689f1f288b00";
	/// <summary>
	/// Read once when the class is first used: the COINPARTY_SERVER environment variable if it is
	/// set, otherwise the built-in default, with a trailing slash appended so paths can be
	/// concatenated directly. The live and dev bundle addresses are built the same way.
	/// </summary>
	public static string	assetBundleURL_Live	= ( Environment.GetEnvironmentVariable( "COINPARTY_SERVER" ) ?? "http://127.0.0.1:8085" ) + "/";
	public static string	assetBundleURL_Dev	= ( Environment.GetEnvironmentVariable( "COINPARTY_SERVER" ) ?? "http://127.0.0.1:8085" ) + "/";
	public static string	tutorialVideoUrl	= "https://www.youtube.com/watch?v=e7Ew_3_bKo8";
	public static string	fbLikePageUrl		= "https://www.facebook.com/coinparty";
	public static bool		isDevelopmentBuild	= false;

	//Game server (the server stand-in on this machine unless COINPARTY_SERVER names another)
	public static string	gameServerAddress	= ( Environment.GetEnvironmentVariable( "COINPARTY_SERVER" ) ?? "http://127.0.0.1:8085" ) + "/";
	/// <summary>
	/// Uses the same base as gameServerAddress but ends in the log path with no trailing slash, so
	/// anything appended needs its own separator.
	/// </summary>
	public static string	logServerAddress	= ( Environment.GetEnvironmentVariable( "COINPARTY_SERVER" ) ?? "http://127.0.0.1:8085" ) + "/log";
	public static bool		isSandBoxIAP		= false;

	//Active Event Platform
	public static EventTypes 	eventType = EventTypes.None;

	//Release Version
	public static string	releaseVersion	= "1.0.1";
	public static string	buildVersion	= "2";

	//RVS setup
	public static bool		useRVSSandbox		= false;
	public static bool		useRVSLocalServer	= false;

	//Email Templates
	public static string supportMailTo = "mailto:support%40studio.example?subject=Coin%20Party%20Jungle%20Support&body=%0D%0A%0D%0A%0D%0A%0D%0A**********%0D%0A_Version_%20%7C%20_OS_%20%7C%20_Platform_%20%7C%20_DID_%20%7C%20_Level_";
	/// <summary>
	/// Same template as supportMailTo except for an extra _CALLSTACK_ token at the start of the
	/// body; both bodies end with the same underscore-wrapped tokens.
	/// </summary>
	public static string crashMailTo   = "mailto:support%40studio.example?subject=Coin%20Party%20Jungle%20Support&body=%0D_CALLSTACK_%0A%0D%0A%0D%0A%0D%0A**********%0D%0A_Version_%20%7C%20_OS_%20%7C%20_Platform_%20%7C%20_DID_%20%7C%20_Level_";


	//Android Google Play License Key
	public static Platform	platform = Platform.Google;//Platform. iOS: Appstore, Google: GooglePlay, Amazon: Amazon
	public static string googleKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	/// <summary>
	/// Members take the implicit values 0 to 3 in declared order, so reordering them changes any
	/// integer value stored or compared elsewhere.
	/// </summary>
	public enum Platform
	{
		iOS			,
		Google		,
		Amazon		,
		WP8			,
	}

	//Limiter Settings
	public static float 	dozerSpeed		= 0.020f;
	public static float 	dozerSpeedFast	= 0.025f;
	public static float 	dozerBackSpeed	= 0.020f;

	/// <summary>
	/// The dozer position range spans 2.0 units, from 1.2 to 3.2.
	/// </summary>
	public static float 	dozerMinPos		= 1.2f;
	public static float 	dozerMaxPos		= 3.2f;

	public static float		megaKarmaLevelUnit	= 0.5f;
	public static float		megaUpgradeUnit	= 0.25f;
	/// <summary>
	/// megaDozerSpeed 0.03 is 1.5 times dozerSpeed 0.020 and higher than dozerSpeedFast 0.025.
	/// </summary>
	public static float		megaDozerSpeed	= 0.03f;

	//What is the fill up time
	public static float		limiterFillInterval = 0.15f;

	//What is the wait time
	//This is set to stop user being able to abuse limiter UI by just watching ad over and over again - so remember to set this time accordingly
	public static float		limiterWaitTime = 2.0f;

	//20160907
	//Timer Fix
	public static int		regenTimer				= 0;
	/// <summary>
	/// Starts at the float default of 0 until code writes it; the limiter stamps below start the
	/// same way.
	/// </summary>
	public static float		regenTimerLastUpdateStamp;

	//Do not save limiter count
	public static int 		limiterCount					= 0;
	public static float		limiterWaitingStartStamp;
	public static float		limiterLastFillStamp;
	/// <summary>
	/// The mode is a plain int, so values outside 0 to 3 are not rejected here.
	/// </summary>
	public static int		limiterMode						= 0;//0 timer, 1 waiting, 2 idle, 3 ad watched

	//Simulation Variables
	public static float		spawnSecondStamp;//use this to reset spawn counters and spin tokens
	/// <summary>
	/// The counters below start at zero and the max fields hold their limits; nothing in this class
	/// enforces those limits.
	/// </summary>
	public static float		spawnIdleWindow 				= 10;
	public static int		tableSpecialCoinCount			= 0;
	public static int		spinTokenCount					= 0;
	public static int		maxSpecialCoinSpawn				= 3;
	public static int		maxSpinToken					= 2;
	public static int 		fixedOnlineRegenRate			= 30;
	public static float		quakePulseInterval			= 0.5f;

	//Simulation Settings - The Drop
	public static float 	dropY				= 0.8f;
	public static float 	dropSpawnY			= 4.0f;

	//Drop positions
	public static float 	dropMinX			= -5.6f;
	/// <summary>
	/// Drop X runs from -5.6 to -0.04, a width of 5.56, and Z runs from -2.8 to -1.5, a depth of
	/// 1.3.
	/// </summary>
	public static float 	dropMaxX			= -0.04f;
	public static float 	dropMinZ			= -2.8f;
	public static float 	dropMaxZ			= -1.5f;
	public static float 	dropThumbOffset		= 0.3f;
	public static float 	dropThumbOffsetY	= 1.0f;
	public static float 	dropZAllowedOffset	= 2.0f;
	/// <summary>
	/// Negative because Unity's Y axis points up, so this velocity points downward.
	/// </summary>
	public static float 	dropVelcotityY		= -3;

	//Init Setup
	public static bool		initComplete			= false;

	//Game sizes
	public static float 	edgeSpawnZ 				= 4.199101f;
	/// <summary>
	/// Edge spawn X spans from -4.049835 to -1.649452, about 2.4 units.
	/// </summary>
	public static float 	edgeSpawnMaxX 			= -1.649452f;
	public static float 	edgeSpawnMinX 			= -4.049835f;
	public static float 	edgeSpawnMinZ 			= -0.6015661f;

	//Hardcoded values
	public static float 	coinFloatSpeedY			= 0.09f;
	public static float 	coinFloatSpeedX			= 0.04f;
	public static float 	prizeFloatSpeed			= 0.09f;
	public static float 	prizeRotSpeed			= 4.0f;

	//XPCoin
	public static float		xpMuteStamp				= 0f;
	public static float		xpMuteTime				= 2f;

	//Zombie Settings
	public static int		zombieTrigger			= 100;
	public static int		zombieCheckInterval		= 5;
	public static int		zombieLeaveCoins		= 40;

	//20160713
	//Time XP weirdness
	public static double	difLastTimeStamp;

	//Incentive Tap for Coin
	public static int		incentiveCoins			= 0;
	public static int		regenCoins				= 0;
	public static int		dailySpinTokenAwardCount= 0;//20160713


	//Zombie Notification Settings
	public static bool isZombiedlgShownOnTap = false;
	public static float xpAdjust1 = 2;
	public static int incentiveCointLimit = 350;
	public static bool taphereShown = false;
	/// <summary>
	/// fbImage starts as null and fbUserName as string.Empty, so readers must handle the unset
	/// case.
	/// </summary>
	public static Texture2D fbImage = null;
	public static string fbUserName = string.Empty;
	public static bool isScoreSubmittedOnce = false;
	public static float leaderboardTick = 60;
	public static int currentQuestIsland = 0;
	public static int currentTier = 1;
	public static int previousTier = 1;
	public static bool isRedirectedToQuest = false;
	public static bool mainSceneUnloaded = false;
	public static bool isMenuOpened = false;
	public static bool isMenuRedirected = false;
	/// <summary>
	/// Fixed length of two, created with default element values; fill the entries before reading
	/// their fields.
	/// </summary>
	public static mlevelupReward[] levelupRewards = new mlevelupReward[2];
	//20160805
	public static mBundleItems[]   bundleItemsInBuyQueue =  null;

	//20160820
	//20160904
	public static List<mTableInstance>	tableItems_Ocean 				= new List<mTableInstance>();
	/// <summary>
	/// The ocean and jungle table lists are separate and start empty.
	/// </summary>
	public static List<mTableInstance>	tableItems_Jungle 				= new List<mTableInstance>();

	public static bool collectPortalCoins  = false;

	//20-09-17c
	public static bool shuoldShowEventAwardBtn = false;

	/// <summary>
	/// Both materials stay null until code assigns them.
	/// </summary>
	public static Material regularCoinMaterial = null;
	public static Material redCoinMaterial = null;
	public static string fbTestUserName = "Test User";
	public static string fbTestUserId = "10000000000000000";
}
