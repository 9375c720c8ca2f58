/*
 * Opens the slot machine screen and logs the choice, or only plays a sound while a power-up is
 * active.
 */
using UnityEngine;

public class eSlotMachineClick : MonoBehaviour
{
	private void OnClick()
	{
        if (cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
        }
        else
        {
            cAnalyticsInterface.MenuSelected("Slot");
			cUI.SetUI(cUI.UI.slotMachine);
		}
	}
}
