/*
 * Click handler that passes the submit choice to cCrashController.HandleSubmitClick.
 */
using UnityEngine;

public class eSubmitCrash : MonoBehaviour {
	void OnClick()
	{
		cCrashController.HandleSubmitClick();
	}
}
