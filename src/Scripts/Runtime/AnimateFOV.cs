/*
 * Steps the camera's field of view toward targetFOV or back to the value found at Start. ZoomIn
 * and ZoomOut each move by speed * deltaTime, so callers call them every frame, and each call
 * clamps at its end value.
 */
using UnityEngine;

public class AnimateFOV : MonoBehaviour 
{

	Camera cam;
	public float targetFOV=30.0f, speed=3f;
	float defaultFOV=0f;

	// Use this for initialization
	void Start () 
	{
		cam = this.GetComponent<Camera>();
		defaultFOV = cam.fov;
	}

	public void ZoomIn()
	{
		float diff = 0f;

		diff = -1f * speed * Time.deltaTime;

		// Clamps so the field of view never drops below targetFOV.
		if(cam.fov+diff < targetFOV)
			cam.fov = targetFOV;
		else
			cam.fov += diff;
	}
	public void ZoomOut()
	{
		float diff = 0f;
		diff = speed * Time.deltaTime;
		// Clamps so the field of view never rises above the starting value.
		if(cam.fov+diff > defaultFOV)
			cam.fov = defaultFOV;
		else
			cam.fov += diff;
	}

	public void Reset(){
		cam.fov = defaultFOV;
	}
}
