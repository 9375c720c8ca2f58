/*
 * Opens the prize cabinet and logs the choice, unless a power-up is active, in which case it only
 * plays a sound.
 */
using UnityEngine;

public class ePrizeCabinetClick : MonoBehaviour
{
	public void OnClick()
	{
		if (cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
		}
		else
		{
			cAnalyticsInterface.MenuSelected("Prizes");
			cUI.SetUI(cUI.UI.prizeCabinet);
		}
	}
}
