/*
 * Pairs an item type, which defaults to potion, with an integer value.
 */
using UnityEngine;

public class mBundleItems
{
	public ItemType itemType=ItemType.potion;
	public int value;
	public enum ItemType
	{
		none=0,
		potion=1,
		bucks=2,
		spinToken=3,
		goldBars=4
	}
}
