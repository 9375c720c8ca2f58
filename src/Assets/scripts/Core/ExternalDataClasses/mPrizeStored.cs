// How many of one prize (of one colour, on one table) the player collected, and how many were used.
public class mPrizeStored
{
	public int totalCount;
	public int consumedCount;
}
