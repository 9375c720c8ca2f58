/*
 * Click handler that starts the single-potion purchase in the shop.
 */
using UnityEngine;

public class eHudDialogBuyPotionsClick : MonoBehaviour {
	
	void OnClick(){		
		cShop.Buy1Potions();
	}
}
