using UnityEngine;

// A coin shield's wall: rises from below the table to its place when the shield goes up.
public class ShieldWallMove : MonoBehaviour
{
	public float riseHeight = 1f;
	public float speed = 2f;
	private Vector3 restPosition;
	private bool rested;

	public void Reset()
	{
		if ( !rested ) { restPosition = transform.localPosition; rested = true; }
		transform.localPosition = restPosition - new Vector3( 0f, riseHeight, 0f );
	}

	void Update()
	{
		if ( !rested ) return;
		transform.localPosition = Vector3.MoveTowards( transform.localPosition, restPosition, speed * Time.deltaTime );
	}
}
