/*
 * Opens the tutorial video URL held in gSimulation through Application.OpenURL.
 */
using UnityEngine;

public class eTutorialClick : MonoBehaviour
{
	private void OnClick()
	{
        Application.OpenURL(gSimulation.tutorialVideoUrl);
	}
}
