/*
 * On Awake, passes its own game object to cPrizeCabinet.OnOpen.
 */
using UnityEngine;

public class ePCSceneHelper : MonoBehaviour
{
	private void Awake()
	{
		cPrizeCabinet.OnOpen(this.gameObject);
	}
}
