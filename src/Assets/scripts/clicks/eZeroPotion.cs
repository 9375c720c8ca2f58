/*
 * Shows the need-potion dialog only when the player has no instant karma potions left.
 */
using UnityEngine;

public class eZeroPotionClick : MonoBehaviour
{
	private void OnClick()
	{
        if (cMasterPrefs.Instance.InstantKarmaCount <= 0)
        {
            cHudDialogs.showNeedPotionDialog();
        }
	}
}
