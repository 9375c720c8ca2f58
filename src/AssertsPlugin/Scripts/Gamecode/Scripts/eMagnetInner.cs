/*
 * Marks small coins as touching the magnet while they are inside this trigger, and clears the flag
 * when they leave.
 */
using UnityEngine;

public class eMagnetInner : MonoBehaviour {
			
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "smallCoin")
		{
			pCoinState coinState = other.GetComponent <pCoinState> () ;
			coinState.touchingMagnet = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "smallCoin")
		{
			pCoinState coinState = other.GetComponent <pCoinState> () ;
			coinState.touchingMagnet = false;
		}
	}	
}
