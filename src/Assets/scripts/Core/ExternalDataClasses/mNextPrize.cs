// The prize the prize bar drops next.
public class mNextPrize
{
	public int prizeId;
	public int prizeColor;
}
