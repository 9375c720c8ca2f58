/*
 * Closes the menu dialog after clearing the busy flag. It turns the pigmy spinning sound back on
 * only when the umbrella is active and effects sound is enabled.
 */
using UnityEngine;

public class eMenuCloseClick : MonoBehaviour {
	
	public GameObject dialogGrpoup;
	private TweenScale tweenComp;    
	
	void OnClick(){		
		cHudDialogs.dialogBusy = false;
		if(PigmeUmbrella.isActivated && cMasterPrefs.Instance.AfxSoundOn){
			GameObject pigmySoundGO = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>().PigmySpinningSound.gameObject;
			NGUITools.SetActive(pigmySoundGO,true);
		}
		
		Close();
	}
	
	void Close(){
		DebugUtility.Debug.Log("menu close called.......");
		cMainMenu.CloseMenuDialog();
	}	
}
