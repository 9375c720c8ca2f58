/*
 * Click handler that starts the event bundle purchase in the shop.
 */
using UnityEngine;

public class eHudBuyEventClick : MonoBehaviour {
		
	void OnClick(){		
		cShop.BuyEBundle();
	}
}
