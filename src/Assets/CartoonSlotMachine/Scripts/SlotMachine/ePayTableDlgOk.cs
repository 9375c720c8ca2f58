using UnityEngine;
using DebugUtility;
public class ePayTableDlgOk : MonoBehaviour {

	void OnClick()
	{
		// Button handler: hides the pay table dialog through cSlot.
		cSlot.HidePayTableDlg();
	}
}
