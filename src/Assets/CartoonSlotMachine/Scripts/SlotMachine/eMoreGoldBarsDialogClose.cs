/*
 * On click, hides cSlot's more-gold-bar dialog.
 */
using UnityEngine;
using DebugUtility;

public class eMoreGoldBarsDialogClose : MonoBehaviour
{
    void OnClick()
    {
        cSlot.HideMoreGoldBarDialog();
    }
}
