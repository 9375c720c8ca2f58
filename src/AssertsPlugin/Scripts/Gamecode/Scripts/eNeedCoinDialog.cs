/*
 * Button actions of the need-coins dialog: buying coins, watching a video, or leaving for the
 * shop, slot machine or wheel.
 */
using UnityEngine;

public class eNeedCoinDialog : MonoBehaviour {
	
	public void buyCoins()
	{				
		cShop.Buy50Coins();		
	}	
	
	public void VisitShop()
	{
		gSimulation.isMenuRedirected = false;
		// Each visit sets the main menu as the screen to return to when the target screen closes.
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.mainMenu;
		cUI.SetUI(cUI.UI.shop);
	}
	
	public void VisitSlot()
	{
		gSimulation.isMenuRedirected = false;
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.mainMenu;
		cUI.SetUI(cUI.UI.slotMachine);
	}
	
	public void VisitWheel()
	{
		gSimulation.isMenuRedirected = false;
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.mainMenu;
		cUI.SetUI(cUI.UI.grandWheel);
	}
	
	public void WatchVideo(){
		cFreeShop.ShowVideo();
		cHudDialogs.CloseDialog();
	}
}
