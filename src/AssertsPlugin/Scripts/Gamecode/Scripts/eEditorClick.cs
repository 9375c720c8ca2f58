/*
 * Click handler that adds one XP point and switches to the player editor screen.
 */
using UnityEngine;

public class eEditorClick : MonoBehaviour {
	
	void OnClick(){
		
		cMasterPrefs.Instance.XP += 1;
		cUI.SetUI(cUI.UI.playerEditor);
	}
}
