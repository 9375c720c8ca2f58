/*
 * Calls cSlot.OnOpen once, when this component's Start runs.
 */
using UnityEngine;
using DebugUtility;

public class eSlotSceneHelper : MonoBehaviour {
	
	void Start ()
    {
        cSlot.OnOpen();
	}
}
