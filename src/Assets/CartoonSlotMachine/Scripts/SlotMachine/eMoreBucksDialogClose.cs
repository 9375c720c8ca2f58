/*
 * On click, hides cSlot's more-party-bucks dialog.
 */
using UnityEngine;
using DebugUtility;
public class eMoreBucksDialogClose : MonoBehaviour {

	void OnClick()
	{
		cSlot.HideMorePartyBucksDialog();
	}
}
