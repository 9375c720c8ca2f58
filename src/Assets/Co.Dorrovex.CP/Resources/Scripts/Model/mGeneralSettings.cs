// [GENERAL SETTINGS] of the economy file.
public class mGeneralSettings
{
	public int defaultCoins;
	public int defaultDollars;
	/// <summary>
	/// Karma fill is compared to maxKarma first, then midKarma.
	/// </summary>
	public int maxKarma;
	public int minKarma;
	public int midKarma;
	public int coinsToXP;
	public int specialToXP;
}
