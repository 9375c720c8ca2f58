/*
 * Shared OK button for HUD dialogs. It branches on the id of the dialog currently shown, runs that
 * dialog's action, and then closes the current dialog whichever branch ran.
 */
using UnityEngine;
using System;
using System.Collections;

public class eHudDialogOk : MonoBehaviour {
	
	void OnClick()
	{		
		if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.welcomeBack) 
		{
			cHudDialogs.CancelDialogType (mHudDialogs.DialogId.welcomeBack);
			// Only calendar dates are compared, so the award is given once per day. For example,
			// an award at 20:00 on day 1 sets the next time to 20:00 on day 2, and a press at
			// 00:05 on day 2 already qualifies.
			if (DateTime.Now.Date >= cMasterPrefs.Instance.TimeToAwardSpin.Date) 
			{				
				cSpawner.SpawnWellcomeBackAward(gSimulation.dailySpinTokenAwardCount);
				cMasterPrefs.Instance.TimeToAwardSpin = DateTime.Now.AddDays(1);				
			}			
		} 
		else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.updateAvailable) 
		{
			// If the platform matches none of the three stores, the empty URL is still passed to
			// OpenURL.
			string url = string.Empty;
			if(gSimulation.platform == gSimulation.Platform.Amazon) {
				url = gSimulation.amazonURL;
			}
			else if(gSimulation.platform == gSimulation.Platform.Google) {
				url = gSimulation.goodleStoreURL;
			}
			else if(gSimulation.platform == gSimulation.Platform.iOS) {
				url = gSimulation.appStoreURL;
			}
			Application.OpenURL(url);
		}	 
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.needKarmaPotion)
		{	
			cShop.Buy1Potions();			
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.hallofFameLogin)
		{	
			cLeaderboards.Authenticate();
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.exitGame)
		{	
			AppstateHelper.GamePaused();
			Application.Quit();
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.freeSpinToken)
		{	
			cMasterPrefs.Instance.SpinTokens ++;
			cData.showWelcomeBackDialog();
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.fbRetrieve)
		{	
			DebugUtility.Debug.Log("retrieving state...");
			// The dialog is closed before the server state request starts, and the close at the
			// end of the method runs as well.
			cHudDialogs.CloseDialog();
			cFBStateManager.GetServerState();			
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.levelUp)
		{	
			cData.SpawnLevelupReward();
		}
		else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.karmaPowerLocked)
		{	
			cHudDialogs.CloseKarmaPowerLockedDialog();
		}		
		cHudDialogs.CloseDialog();
	}

	static IEnumerator waitAndCloseDialog ()
	{
		yield return new WaitForSeconds(10f);
		cHudDialogs.CloseDialog ();
		DebugUtility.Debug.Log ("dialog closed");
	}
}
