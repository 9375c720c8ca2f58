/*
 * Ignores clicks during a spin; otherwise it closes the slot machine and shows the main menu.
 */
using UnityEngine;
using DebugUtility;

public class eSlotCloseClicked : MonoBehaviour
{
    public void OnClick()
    {
        if (!cSlot.isSpinning)
        {
            cSlot.OnClose();
            cUI.SetUI(cUI.UI.mainMenu);
        }
    }
}
