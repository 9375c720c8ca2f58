// A prize in a spawn pool: its id, colour and how many of it a quest or upgrade still needs.
public struct mPoolPrize
{
	public int id;
	public int color;
	public int requiredCount;
}
