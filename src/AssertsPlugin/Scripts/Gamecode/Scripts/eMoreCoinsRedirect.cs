/*
 * Opens the shop on the out-of-coins path, with the main menu as the screen to return to.
 */
using UnityEngine;

public class eMoreCoinsRedirect : MonoBehaviour {
	
	public bool offerWallOpen;
	public bool sendEvent;
	void OnClick(){
		
		// The power-up block and the analytics event apply only when sendEvent is set.
		if(sendEvent){
			if(cHud.isPowerUpActive())
			{
				cAudio.PlaySound(cAudio.Sound.tutorialProgress);
				return;
			}
			cAnalyticsInterface.BankFreeHud();
		}
		
		cShop.isFreeShopRedirect = offerWallOpen;
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.outOfCoins;
		gSimulation.isMenuRedirected = false;
		cUI.SetUI(cUI.UI.shop);
	}	
}
