/*
 * On click, closes the purchase dialog through cHudDialogs.ClosePurchaseDialog.
 */
using UnityEngine;
using DebugUtility;
public class eShopDlgClosed : MonoBehaviour
{	
    public void OnClick()
    {
        cHudDialogs.ClosePurchaseDialog();
    }
}
