/*
 * Turns a shop button's inspector-set item type and amount into the matching cShop purchase call
 * when the button is clicked. Each type accepts only a fixed set of amounts. Any other amount does
 * nothing and logs nothing. The isSale flag is passed on to each purchase method that takes it.
 */
using UnityEngine;
using DebugUtility;
using Debug = DebugUtility.Debug;

public class eBuyShopItem : MonoBehaviour 
{
	/// <summary>
	/// Must equal one of the amounts listed for itemType in OnClick, e.g. 650 with coins; 700 would
	/// be ignored.
	/// </summary>
	public int amount;
    public ItemTypes itemType;
    /// <summary>
    /// Hidden from the Inspector, so another script must set it; it is forwarded to most purchase
    /// calls.
    /// </summary>
    [HideInInspector]public bool isSale;

	void OnClick()
    {
        if (itemType == ItemTypes.coins)
        {
			// The 50-coin pack ignores isSale and always calls the method that takes no sale flag.
			if (amount == 1500)
				cShop.Buy1500Coins(isSale);
			else if (amount == 650)
				cShop.Buy650Coins(isSale);
			else if (amount == 300)
				cShop.Buy300Coins(isSale);
			else if (amount == 50)
				cShop.Buy50Coins();
			else if (amount == 4000)
				cShop.Buy4000Coins(isSale);
        }
        else if (itemType == ItemTypes.bucks)
        {
			if (amount == 30)
				cShop.Buy30Bucks(isSale);
			else if (amount == 150)
				cShop.Buy150Bucks(isSale);
			else if (amount == 1000)
				cShop.Buy1000Bucks(isSale);
        }
        else if (itemType == ItemTypes.tokens)
        {
			if (amount == 15)
				cShop.Buy15Tokens(isSale);
			else if (amount == 33)
				cShop.Buy33Tokens(isSale);
			else if (amount == 200)
				cShop.Buy200Tokens(isSale);
        }

        else if (itemType == ItemTypes.potions)
        {
			// The single-potion purchase, like the 50-coin pack, does not receive isSale.
			if (amount == 20)
				cShop.Buy20Potions(isSale);
			else if (amount == 6)
				cShop.Buy6Potions(isSale);
			else if (amount == 1)
				cShop.Buy1Potions();
        }
        else if (itemType == ItemTypes.GoldBars)
        {
			if (amount==200)
				cShop.Buy200GoldeBars(isSale);
			else if (amount==1000)
				cShop.Buy1000GoldeBars(isSale);
			else if (amount==6000)
				cShop.Buy6000GoldeBars(isSale);
        }else
        {
            // All five enum values are handled above, so this is reached only when an integer
            // outside the enum has been cast or serialized into itemType.
            Debug.LogError("InvalidItemType: need to set the type on button from Inspector");
        }
    }
    public enum ItemTypes
    {
        /// <summary>
        /// Unity serializes enum fields by their underlying value, so reordering these names
        /// changes which type existing buttons hold.
        /// </summary>
        coins, bucks, potions, GoldBars, tokens
    }
}
