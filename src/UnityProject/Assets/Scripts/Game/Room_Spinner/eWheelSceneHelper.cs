/*
 * On Awake, passes its own GameObject to cWheel.OnOpen.
 */
using UnityEngine;

public class eWheelSceneHelper : MonoBehaviour
{
	private void Awake()
	{
		cWheel.OnOpen(this.gameObject);
	}
}
