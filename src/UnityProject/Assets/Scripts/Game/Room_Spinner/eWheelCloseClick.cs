/*
 * Goes back to the main menu when clicked, unless the wheel is spinning.
 */
using UnityEngine;

public class eWheelCloseClick : MonoBehaviour
{
	public void OnClick()
	{
		if (!cWheel.spinOn)
		{
			cUI.SetUI(cUI.UI.mainMenu);
		}
	}
}
