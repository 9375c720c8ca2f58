/*
 * Click handler that closes the karma power locked dialog.
 */
using UnityEngine;

public class eCurrentKarmaLockedCloseDlg : MonoBehaviour {
    void OnClick()
    {
        cHudDialogs.CloseKarmaPowerLockedDialog();
    }
}
