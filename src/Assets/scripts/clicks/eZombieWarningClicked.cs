/*
 * Marks the zombie dialog as shown by tap, shows it, then calls CancelDialogType with the zombie
 * id.
 */
using UnityEngine;

public class eZombieWarningClicked : MonoBehaviour
{
	private void OnClick()
	{
		gSimulation.isZombiedlgShownOnTap = true;
        cHudDialogs.ShowZombieDialog();
        cHudDialogs.CancelDialogType(mHudDialogs.DialogId.zombie);
	}
}
