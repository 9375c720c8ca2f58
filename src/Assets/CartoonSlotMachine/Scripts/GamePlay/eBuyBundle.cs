/*
 * Button handler whose click calls cShop.BuyIBundle to start that bundle purchase.
 */
using UnityEngine;
using DebugUtility;
public class eBuyBundle : MonoBehaviour
{
    public void OnClick()
    {
        cShop.BuyIBundle();
    }
}
