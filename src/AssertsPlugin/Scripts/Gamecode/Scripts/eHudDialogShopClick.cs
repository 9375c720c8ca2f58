/*
 * Closes the current dialog and opens the shop, on the offer wall when offerWallOpen is set, with
 * the main menu as the screen to return to.
 */
using UnityEngine;

public class eHudDialogShopClick : MonoBehaviour {
	
	public bool offerWallOpen;
	
	void OnClick(){		
		
		cShop.isFreeShopRedirect = offerWallOpen;
		cHudDialogs.CloseDialog();	
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.mainMenu;
		cUI.SetUI(cUI.UI.shop);
		
	}	
	
}
