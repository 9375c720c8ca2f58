/*
 * Opens the grand wheel and logs "Spin", unless a power-up is active, when it only plays a sound.
 */
using UnityEngine;

public class eSpinClick : MonoBehaviour
{
	private void OnClick()
	{
		if (cHud.isPowerUpActive())
		{
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
		}
		else
		{
            cAnalyticsInterface.MenuSelected("Spin");
            cUI.SetUI(cUI.UI.grandWheel);
		}
	}
}
