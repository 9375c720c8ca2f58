/*
 * Ignores clicks during a spin. Otherwise it closes the slot machine and opens the shop on the
 * gold bar tab for type 0 or the bucks tab for type 1, returning to the slot machine when the shop
 * closes.
 */
using UnityEngine;
using DebugUtility;
public class eMoreGoldBarsOk : MonoBehaviour {

	public int type;//0 for gold bars, 1 for bucks

	void OnClick()
	{
		if(cSlot.isSpinning==false)
		{
			
			// A type value other than 0 or 1 makes the click do nothing.
			if(type == 0)	
			{
				cSlot.OnClose();
				cShop.SetCameraSnap(ShopCameraSnapTabs.snapGoldBar);
				cUI.redirectOnCloseUI = cUI.UI.slotMachine;
				cUI.sender = cUI.UI.slotMachine;
				cUI.SetUI(cUI.UI.shop);
			}
			else if(type == 1)	
			{
				cSlot.OnClose();
				cShop.SetCameraSnap(ShopCameraSnapTabs.snapBucks);
				cUI.redirectOnCloseUI = cUI.UI.slotMachine;
				cUI.sender = cUI.UI.slotMachine;
				cUI.SetUI(cUI.UI.shop);
			}
		}
	}
}
