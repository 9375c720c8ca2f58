/*
 * Slides the pay table in from x 690 to 0 and out from 0 to -690, reusing one TweenPosition for
 * both directions. The dialog and touch blocker are deactivated 0.3 s after hiding starts.
 */
using UnityEngine;
using DebugUtility;

public class ePayTableDlg : MonoBehaviour {

	public GameObject payTableDlg,touchBlocker;
	public TweenPosition payTableAnimTween;
	
	public void ShowPayTableDlg()
	{
		// Cancels a pending hide, so reopening within 0.3 s of a close is not deactivated during
		// the slide in.
		CancelInvoke("HideDlg");		
		touchBlocker.SetActive(true);
		payTableDlg.SetActive(true);
		payTableAnimTween.from = new Vector3(690, 0, 0);
		payTableAnimTween.to = new Vector3(0, 0, 0); 
		payTableAnimTween.Reset();
		payTableAnimTween.enabled = true;

	}
	public void HidePayTableDlg()
	{
		Invoke("HideDlg",0.3f);
		payTableAnimTween.from = new Vector3(0, 0, 0);
		payTableAnimTween.to = new Vector3(-690, 0, 0);
		payTableAnimTween.Reset();
		payTableAnimTween.enabled = true;
	}
	void HideDlg()
	{
		touchBlocker.SetActive(false);
		payTableDlg.SetActive(false);
	}
}
