/*
 * Moves the tornado along a four-point path at a fixed height with iTween and pushes up each
 * rigidbody entering its trigger, prizes excepted. After the tornado's destroytime it clears
 * cTable.tornadoOn and destroys its root object.
 */
using System.Collections;
using UnityEngine;

// The tornado power: a whirl that crosses the table along its path, lifting the coins it meets, then goes.
public class eTornado : MonoBehaviour
{
	public float force = 1000f;
	public float height;

	public void initializeTornado( mTornado tornado )
	{
		cTable.tornadoOn = true;
		height = tornado.shereHeight;
		transform.localScale = tornado.sphereScale;
		Hashtable args = new Hashtable();
		// The path zigzags: x swings xRange to each side of -3 while z goes 0, 2, 4, 6, ending on
		// x -3.
		args.Add( "path", new Vector3[] {
			new Vector3( -3f + tornado.xRange, height, 0f ), new Vector3( -3f - tornado.xRange, height, 2f ),
			new Vector3( -3f + tornado.xRange, height, 4f ), new Vector3( -3f, height, 6f ) } );
		args.Add( "time", tornado.duration );
		args.Add( "easetype", iTween.EaseType.linear );
		iTween.MoveTo( gameObject, args );
		cAudio.PlaySound( cAudio.Sound.tornado );
		StartCoroutine( End( tornado.destroytime ) );
	}

	void OnTriggerEnter( Collider other )
	{
		Rigidbody body = other.gameObject.GetComponent<Rigidbody>();
		if ( body != null && other.tag != "prize" ) body.AddForce( Vector3.up * force );
	}

	private IEnumerator End( float after )
	{
		yield return new WaitForSeconds( after );
		cTable.tornadoOn = false;
		Destroy( transform.root.gameObject );
	}
}
