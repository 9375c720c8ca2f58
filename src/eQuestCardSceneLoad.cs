/*
 * Unity component whose Awake is empty, so it does no setup.
 */
using UnityEngine;

public class eQuestCardSceneLoad : MonoBehaviour
{
	private void Awake()
	{
	}
}
