// The prizes (ids and counts) that an upgrade's research takes; prize n is of colour n-1.
public class mRecipe
{
	public int prize1;
	public int prize1Count;
	public int prize2;
	public int prize2Count;
	public int prize3;
	public int prize3Count;
}
