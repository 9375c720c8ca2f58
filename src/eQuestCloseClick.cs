/*
 * Runs cQuest.OnClose and then switches the UI to the main menu.
 */
using UnityEngine;

public class eQuestCloseClick : MonoBehaviour
{
	private void OnClick()
	{
		cQuest.OnClose();
		cUI.SetUI(cUI.UI.mainMenu);
	}
}
