/*
 * Opens the shop unless a power-up is active, first recording the main menu as both the sender and
 * the screen to return to on close.
 */
using UnityEngine;

public class eShopClick : MonoBehaviour
{
	public void OnClick()
	{
		if (cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
		}
		else
		{
			cAnalyticsInterface.MenuSelected("Shop");
			cUI.redirectOnCloseUI = cUI.UI.mainMenu;
            cUI.sender = cUI.UI.mainMenu;
			cUI.SetUI(cUI.UI.shop);
		}
	}
}
