// A row of [LEVELS]: the XP a level starts at and what it gives.
public class mLevel
{
	public int exp;
	public float specialSpawnProbability;
	public int coinRegenOffline;
	public int coinRegenLimit;
	public int PrizeDropRate;
}
