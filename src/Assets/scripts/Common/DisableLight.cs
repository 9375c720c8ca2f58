using UnityEngine;

public class DisableLight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Deactivates its own object on its first frame.
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
