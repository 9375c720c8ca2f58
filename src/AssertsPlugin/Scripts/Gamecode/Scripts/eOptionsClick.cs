/*
 * Opens the options screen, unless a power-up is running, in which case it only plays a sound.
 */
using UnityEngine;

public class eOptionsClick : MonoBehaviour {	
	
	public void OnClick ()
	{		
		if(cHud.isPowerUpActive())
		{
			cAudio.PlaySound(cAudio.Sound.tutorialProgress);
			return;
		}
		
		cAnalyticsInterface.MenuSelected("Options");
		cUI.SetUI(cUI.UI.options);
	}	
}
