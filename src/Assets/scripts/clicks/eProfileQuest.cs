/*
 * Sets the menu-redirect flag, then switches the UI to the quest screen.
 */
using UnityEngine;

public class eProfileQuestClick : MonoBehaviour
{
	private void OnClick()
	{
		gSimulation.isMenuRedirected = true;
		cUI.SetUI(cUI.UI.quest);
	}
}
