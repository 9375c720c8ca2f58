/*
 * On click, calls cSlot.HighlightComingSoon.
 */
using UnityEngine;
using DebugUtility;
public class eSpin : MonoBehaviour {

	void OnClick () {
		cSlot.HighlightComingSoon();
	}
}
