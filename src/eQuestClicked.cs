/*
 * Opens the quest screen when clicked. While a power-up is active, it only plays a sound instead.
 */
using UnityEngine;

public class eQuestClicked : MonoBehaviour
{
	private void OnClick()
	{
		if (cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}
		cAnalyticsInterface.MenuSelected("Quest");
		// Copies the inspector flag so the quest screen knows whether it was opened from the main
		// menu.
		gSimulation.isMenuRedirected = this.isMainMenuRedirect;
		cUI.SetUI(cUI.UI.quest);
	}

	public bool isMainMenuRedirect;
}
