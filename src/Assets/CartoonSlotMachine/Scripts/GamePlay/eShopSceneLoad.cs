/*
 * Passes this GameObject to cShop.OnOpen in Awake, in the same way as eShopSceneHelper.
 */
using UnityEngine;

using DebugUtility;
public class eShopSceneLoad : MonoBehaviour
{
    private void Awake()
    {
        cShop.OnOpen(gameObject);
    }
}
