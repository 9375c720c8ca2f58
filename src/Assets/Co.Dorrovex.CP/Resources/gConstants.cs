// Constants the game shares: server error codes, the key that signs what is sent to the server, the
// achievement ids of the game services, and the quest cell and key types of the economy file.
public static class gConstants
{
	public const string SECRET_KEY_JSON = "CP_JUNGLE_STATE_KEY";
	public const string kValueNotInitialized = "kValueNotInitialized";

	// the key a quest cell gives (mQuestCell.key)
	public const int kNoKey = 0;
	public const int kBronzeKey = 1;
	public const int kSilverKey = 2;

	public static readonly string[] achievementIds = MakeAchievementIds();

	static string[] MakeAchievementIds()
	{
		string[] ids = new string[40];
		for ( int i = 0; i < ids.Length; i++ ) ids[i] = "cp_jungle_achievement_" + i;
		return ids;
	}

	public enum ErrorCodes
	{
		DeviceTokenExceptionError = 100,
		ErrorInServerResponseGetState,
		ErrorServerLoadStateNull,
		ErrorServerLoadStateXpLessThanTwo,
		ErrorSetIAPData,
		ErrorSetStateCreate,
		ErrorSetStateResponseParsing,
		ErrorSetStateUpdate,
		IAPExceptionError,
		InAppNullExceptionError,
		InvalidServerResponseGetXp,
		ParseExceptionInServerResponseGetState,
		ParseExceptionInServerResponseGetXp,
	}

	// mQuestCell.type, as the [QUEST CARDS] section numbers it
	public enum questCellTypes
	{
		kCTInvalid = 0,
		kCTCoins,
		kCTBucks,
		kCTPrizes,
		kCTCoinBoosts,
		kCTKarmaBoosts,
		kCTSpecialBoost,
		kCTDiamonds,
		kCTCoinsFew,
	}

	public enum iCardComp
	{
		startCollection = 0,
	}
}
