using System.Runtime.CompilerServices;
using UnityEngine;

public class eTutorialClick : MonoBehaviour
{
	private void OnClick()
	{
        Application.OpenURL(gSimulation.tutorialVideoUrl);
	}
}
