/*
 * Receives clicks, but its OnClick takes no action.
 */
using UnityEngine;

public class eSpeedUpOK : MonoBehaviour {
	void OnClick(){
	}
}
