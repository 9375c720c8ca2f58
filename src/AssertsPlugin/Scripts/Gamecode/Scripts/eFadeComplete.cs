/*
 * Destroys the object assigned to destroyThis whenever SelfDestruct is called.
 */
using UnityEngine;

public class eFadeComplete : MonoBehaviour {
	public GameObject destroyThis;
	
	public void SelfDestruct(){	
		Destroy(destroyThis);
	}
}
