using UnityEngine;

public class eMagnetInner : MonoBehaviour {
			
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "smallCoin")
		{
			pCoinState dr = other.GetComponent <pCoinState> () ;
			dr.touchingMagnet = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "smallCoin")
		{
			pCoinState dr = other.GetComponent <pCoinState> () ;
			dr.touchingMagnet = false;
		}
	}	
}
