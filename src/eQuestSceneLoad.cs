/*
 * On Awake, calls cQuest.OnOpen to set up the quest screen.
 */
using UnityEngine;

public class eQuestSceneLoad : MonoBehaviour
{
	private void Awake()
	{
		cQuest.OnOpen();
	}
}
