/*
 * On click, moves the bucks bet to its next factor index and has cSlot recompute that bet.
 */
using UnityEngine;
using DebugUtility;
public class eBetBucks : MonoBehaviour {

	void OnClick()
	{
		cSlot.betBucksFactorIndex++;
		cSlot.UpdateBetBucks();
	}
}
