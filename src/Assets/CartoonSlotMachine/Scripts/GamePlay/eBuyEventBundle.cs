/*
 * On click, logs "Click" and then calls cShop.BuyEBundle to start that purchase.
 */
using UnityEngine;
using DebugUtility;
using Debug = DebugUtility.Debug;

public class eBuyEventBundle : MonoBehaviour
{
        public void OnClick()
    {
        Debug.Log("Click");
        cShop.BuyEBundle();
    }
}
