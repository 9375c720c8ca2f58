// A quest card cell: what it takes to unlock (type, prize and quantity) and the key it gives.
public struct mQuestCell
{
	public int type;
	public int key;
	public int prizeId;
	public int prizeColor;
	public int quantity;
}
