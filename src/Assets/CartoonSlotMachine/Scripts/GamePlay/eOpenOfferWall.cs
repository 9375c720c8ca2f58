/*
 * On click, asks cShop to show the free shop UI.
 */
using UnityEngine;
using DebugUtility;

public class eOpenOfferWall : MonoBehaviour {

	void OnClick()
	{
		cShop.ShowFreeShopUI();	
	}
}
