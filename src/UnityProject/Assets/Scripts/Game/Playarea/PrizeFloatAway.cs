using UnityEngine;

// A collected prize (or its copy) floats up out of the collector, turning, and is gone after a while.
public class PrizeFloatAway : MonoBehaviour
{
	public float lifeTime = 2f;
	private float startStamp = -1f;

	// the copy floats away over the collector: no longer a body that falls or a box that is collected again
	void OnEnable()
	{
		rigidbody.isKinematic = true;
		collider.enabled = false;
	}

	void Update()
	{
		if ( startStamp < 0f ) startStamp = Time.time;
		transform.position += Vector3.up * gSimulation.prizeFloatSpeed;
		transform.Rotate( 0f, gSimulation.prizeRotSpeed, 0f );
		if ( Time.time - startStamp > lifeTime ) Destroy( gameObject );
	}
}
