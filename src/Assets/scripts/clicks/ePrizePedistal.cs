/*
 * Spins a prize model continuously about its y axis; when the prize bar fills, it plays a sound
 * and tweens the model from y -31.12 up to 300.
 */
using System.Collections;
using UnityEngine;

public class ePrizeAnimate : MonoBehaviour
{
	public float speed = 20f;

	private void Update()
	{
		base.transform.Rotate(0f, this.speed * Time.deltaTime, 0f);
	}

	public IEnumerator AnimatePrizeBar()
	{
		this.FloatAway();
		// The half-second wait needs a running coroutine, so AnimatePrizeBar must be started with
		// StartCoroutine.
		yield return new WaitForSeconds(0.5f);
		cHud.ResetPrizeBar();
		yield break;
	}

	public void FloatAway()
	{
		cAudio.PlaySound(cAudio.Sound.prizeBarFull);

		TweenPosition tween = base.gameObject.GetComponent<TweenPosition>();

		tween.from = new Vector3(0f, -31.12f, 0f);
		tween.to = new Vector3(0f, 300f, 0f);
		tween.Reset();
		tween.Play(true);
	}

	public void AnimationFinished()
	{
		// Returns the model to the tween's start height.
		base.gameObject.transform.localPosition = new Vector3(0f, -31.12f, 0f);
	}
}
