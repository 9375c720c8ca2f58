/*
 * Closes the shop on click. While the free shop is open, it goes to the main menu if the redirect
 * flag is set and otherwise only hides the free shop. Outside the free shop, it always shows the
 * main menu.
 */
using UnityEngine;
using DebugUtility;
using Debug = DebugUtility.Debug;

public class eShopCloseClicked : MonoBehaviour 
{

		#region Properties
	
	public void OnClick() 
	{
		if (cShop.isFreeShopOpen==true)
			{
				if(cShop.isFreeShopRedirect)
					{
						cUI.SetUI(cUI.UI.mainMenu);
					}
				else
					{
						cShop.HideFreeShopUI();
					}
			}
		else 
			{
				Debug.Log("ashkjhkhkfh");
				cUI.SetUI(cUI.UI.mainMenu);
			}
	}
	#endregion
}
