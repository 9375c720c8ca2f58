/*
 * Click handler that passes the cancel choice to cCrashController.HandleCancelClick.
 */
using UnityEngine;

public class eCancelCrash : MonoBehaviour {
	void OnClick()
	{
		cCrashController.HandleCancelClick();
	}
}
