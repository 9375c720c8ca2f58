/*
 * On click, deactivates the free shop dialog and its blocker object together.
 */
using UnityEngine;
using DebugUtility;

public class eFreeShopDlgClose : MonoBehaviour {
	public GameObject freeShopDlg,FreeShopBlocker;


	void OnClick()
	{
		NGUITools.SetActive(freeShopDlg,false);	
		NGUITools.SetActive(FreeShopBlocker,false);	
	}
}
