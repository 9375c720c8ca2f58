/*
 * Cancel button for HUD dialogs. Declining the leaderboard login turns off automatic achievement
 * checks, and then the current dialog closes.
 */
using UnityEngine;

public class eHudDialogCancel : MonoBehaviour {
	
	void OnClick(){		
		
		if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.hallofFameLogin){
			cGameServiceGoogle.autoCheckForAchievements=false;
		}else if(cHudDialogs.currentDialogId == mHudDialogs.DialogId.saveState){
		}
		cHudDialogs.CloseDialog();
		
	}
}
