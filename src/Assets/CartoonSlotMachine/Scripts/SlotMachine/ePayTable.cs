/*
 * On click, asks cSlot to show the pay table dialog.
 */
using UnityEngine;
using DebugUtility;

public class ePayTable : MonoBehaviour {

	void OnClick()
	{
		cSlot.ShowPayTableDlg();	
	}
}
