using UnityEngine;

public class eDestroyObject : MonoBehaviour {

	public float duration; 

	// Use this for initialization
	void Start ()
	{
		// A zero or negative duration leaves the object alive.
		if(duration > 0)
			Destroy(gameObject,duration);
	}
}
