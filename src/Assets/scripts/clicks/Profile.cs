/*
 * Close buttons: one clears the menu-redirect flag and returns to the main menu, the other hides
 * the user profile.
 */
using UnityEngine;

public class eCloseClicked : MonoBehaviour
{
	private void OnClick()
	{
		gSimulation.isMenuRedirected = false;
		cUI.SetUI(cUI.UI.mainMenu);
	}
}

public class eCloseProfile : MonoBehaviour
{
	private void OnClick()
	{
        Debug.Log("HideProfile");
		cMainMenu.HideUserProfile();
	}
}
