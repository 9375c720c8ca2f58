/*
 * Blinks the object once: StartAlpha fades it in, and its finish callback ReverseAlpha fades it
 * out again.
 */
using UnityEngine;

public class eKarmaBlink : MonoBehaviour {
	
	private TweenAlpha tween;

	public void StartAlpha(){
		
		if(tween==null){
			tween = GetComponent<TweenAlpha>();
		}
		
		tween.from =0f;
		tween.to = 1f;
		tween.callWhenFinished="ReverseAlpha";
		tween.Reset();
		tween.Play(true);		
		
	}
	
	public void ReverseAlpha(){
		
		if(tween==null){
			tween = GetComponent<TweenAlpha>();
		}
		
		tween.from =1f;
		tween.to = 0f;
		// Clearing the callback ends the chain after a single fade out.
		tween.callWhenFinished=string.Empty;
		tween.Reset();
		tween.Play(true);		
	}
	
}
