/*
 * Click handler that opens the shop snapped to the bucks tab, with the coin lab recorded as both
 * sender and return screen.
 */
using UnityEngine;

public class eShopRedirect : MonoBehaviour {
    void OnClick()
    {
        cUI.redirectOnCloseUI = cUI.UI.coinLab;
        cShop.SetCameraSnap(ShopCameraSnapTabs.snapBucks);
        cUI.sender = cUI.UI.coinLab;
        cUI.SetUI(cUI.UI.shop);
    }
}
