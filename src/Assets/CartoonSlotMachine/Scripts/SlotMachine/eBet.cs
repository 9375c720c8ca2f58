/*
 * On click, moves the gold bet to its next factor index and has cSlot recompute the bet.
 */
using UnityEngine;
using DebugUtility;
public class eBet : MonoBehaviour {

	
	void OnClick()
	{
		cSlot.betGoldFactorIndex++;
		cSlot.UpdateBet();
	}
}
