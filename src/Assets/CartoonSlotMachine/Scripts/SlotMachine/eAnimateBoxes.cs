/*
 * Blinks the parent object by flipping its active state every 0.2 s, timed from when this
 * component was last enabled.
 */
using UnityEngine;
using DebugUtility;

public class eAnimateBoxes : MonoBehaviour {
	
	private float startTime;
	public GameObject parent;
	void OnEnable()
	{
		startTime = Time.time;
	}
	
	void Update () 
	{
		if(Time.time-startTime >= 0.2f)
		{
			startTime = Time.time;
			NGUITools.SetActive(parent, !parent.activeSelf);
		}	
	}
}
