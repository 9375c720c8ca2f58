/*
 * Click handler that logs a message and then calls the login-state check.
 */
using UnityEngine;

public class eFBFriendsClick : MonoBehaviour {

	public void OnClick ()
	{
		DebugUtility.Debug.Log ("fb friends...");	
		cFBStateManager.IsUserLoggedIn ();
	}

}
