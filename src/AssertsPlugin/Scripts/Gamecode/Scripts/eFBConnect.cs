/*
 * Login button that shows an internet-required dialog when offline, and otherwise starts login
 * only if nobody is logged in.
 */
using UnityEngine;

public class eFBConnect : MonoBehaviour
{
	public void OnClick ()
	{		
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			cHudDialogs.ShowInternetRequiredDlg ();
		} else {
			if (!cFBStateManager.IsUserLoggedIn ()) {
				cFBStateManager.LoginUser ();			
			}
		}
	}
}
