// What the stats (welcome back) dialog shows.
public class mWelcomeBackDialogInfo
{
	/// <summary>
	/// Plain values; the code that fills them decides their meaning.
	/// </summary>
	public int level;
	public int currentCoins;
	public int xpToNextLevel;
	public int regenLimit;
	public int playRegenTime;
	public int offlineRegenTime;
}
