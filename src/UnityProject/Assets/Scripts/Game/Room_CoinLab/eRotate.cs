/*
 * While isPlay is true, turns the object about Vector3.back each physics step by speed times
 * deltaTime. Start sets isPlay to true.
 */
using UnityEngine;

public class eRotate : MonoBehaviour {
	
	public float speed;
	
	public bool isPlay;
	// Use this for initialization
	void Start () {
		isPlay = true;
	}
	
	void FixedUpdate () {
		if(isPlay)
			transform.RotateAround(Vector3.back, speed * Time.deltaTime);
	}
}
