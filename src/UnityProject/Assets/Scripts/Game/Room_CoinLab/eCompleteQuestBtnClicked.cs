/*
 * Click handler that switches the active UI to the quest screen.
 */
using UnityEngine;

public class eCompleteQuestBtnClicked : MonoBehaviour {
	void OnClick(){
		cUI.SetUI(cUI.UI.quest);
	}
}
