/*
 * Turns its object once at start to 90 degrees about the world y axis.
 */
using UnityEngine;

public class eRotateParrot : MonoBehaviour
{
    
    private void Start()
	{
		base.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
	}

	private void Update()
	{
	}
}
