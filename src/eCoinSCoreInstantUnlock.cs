/*
 * Unity component with an empty click handler, so clicking it does nothing.
 */
using UnityEngine;

public class eCoinSCoreInstantUnlock : MonoBehaviour
{
	private void OnClick()
	{
	}
}
