using UnityEngine;
using Debug = DebugUtility.Debug;
using Debug = DebugUtility.Debug;

public class eBuyEventBundle : MonoBehaviour
{
        public void OnClick()
    {
        Debug.Log("Click");
        cShop.BuyEBundle();
    }
}
