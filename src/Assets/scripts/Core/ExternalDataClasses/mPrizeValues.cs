/// <summary>
/// Pairs a coin amount with a bucks amount for a prize.
/// </summary>
public class mPrizeValues
{
   	
	public int Coins;
	public int Bucks;
}
