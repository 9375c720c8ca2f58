/*
 * Opens the coin lab unless a power-up is running. A banner click first passes the menu's tab and
 * focus target to the lab.
 */
using UnityEngine;

public class eLabClick : MonoBehaviour {
		
	public bool isBanner;
	
	void OnClick(){		
		if(cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}
		
		if(isBanner){
			cCoinLab.SetTabToOpen(cMainMenu.tabToOpen, cMainMenu.idToFocus);
		}
		
		cAnalyticsInterface.MenuSelected("Coin Lab");
		cUI.SetUI(cUI.UI.coinLab);
	}
	
}
