/*
 * Turns on multi-touch in Start and closes the quest card when clicked.
 */
using UnityEngine;

public class eQuestCardCloseClick : MonoBehaviour
{
	private void Start()
	{
		Input.multiTouchEnabled = true;
	}

	private void OnClick()
	{
		cQuestCard.CloseCardGoBackToQuest(false);
	}

	private pQuestReferences refs;
}
