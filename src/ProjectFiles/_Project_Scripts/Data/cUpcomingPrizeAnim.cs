/*
 * Flips the upcoming prize sprite: it collapses to zero width, and after flipTime it takes the new
 * sprite at full size and messages the receiver's callback method.
 */
using System.Collections;
using UnityEngine;

// The upcoming prize's sprite turns over to the new prize, then tells the receiver.
public class cUpcomingPrizeAnim : MonoBehaviour
{
	public float flipTime = 0.5f;
	private Coroutine running;

	public void PlayAnim( string spriteName, GameObject receiver, string callback )
	{
		StopAnim();
		running = StartCoroutine( Flip( spriteName, receiver, callback ) );
	}

	public void StopAnim()
	{
		// Resetting the scale keeps an interrupted flip from leaving the sprite collapsed; an
		// interrupted flip never sends its callback.
		if ( running != null ) StopAllCoroutines();
		running = null;
		transform.localScale = Vector3.one;
	}

	private IEnumerator Flip( string spriteName, GameObject receiver, string callback )
	{
		transform.localScale = new Vector3( 0f, 1f, 1f );
		yield return new WaitForSeconds( flipTime );
		GetComponent<UISprite>().spriteName = spriteName;
		transform.localScale = Vector3.one;
		running = null;
		receiver.SendMessage( callback, SendMessageOptions.DontRequireReceiver );
	}
}
