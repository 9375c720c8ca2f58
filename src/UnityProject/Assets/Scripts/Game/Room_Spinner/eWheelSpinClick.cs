/*
 * Starts a wheel spin through cWheel.Spin when clicked.
 */
using UnityEngine;

public class eWheelSpinClick : MonoBehaviour
{
	public void OnClick()
	{
		cWheel.Spin();
	}
}
