/*
 * Passes this GameObject to cShop.OnOpen in Awake, which runs before this object's Start.
 */
using UnityEngine;
using DebugUtility;

public class eShopSceneHelper : MonoBehaviour 
{
	void Awake () 
	{
		cShop.OnOpen(this.gameObject);
	}
}
