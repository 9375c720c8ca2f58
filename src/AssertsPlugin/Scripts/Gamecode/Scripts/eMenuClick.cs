/*
 * Opens the menu dialog unless a power-up is running. If the umbrella is active, it first mutes
 * the pigmy spinning sound.
 */
using UnityEngine;

public class eMenuClick : MonoBehaviour {	
	
	void OnClick(){			
		
		if(cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}
		
		if(PigmeUmbrella.isActivated){
			GameObject pigmySoundGO = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>().PigmySpinningSound.gameObject;
			NGUITools.SetActive(pigmySoundGO,false);
		}
		
		cMainMenu.ShowMenuDialog();
	}	
}
