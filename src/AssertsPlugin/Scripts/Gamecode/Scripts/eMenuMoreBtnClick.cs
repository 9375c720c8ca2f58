/*
 * For the more button, slides a panel 600 units left over 0.3 s; for the back button, slides it
 * back to its start.
 */
using UnityEngine;

public class eMenuMoreBtnClick : MonoBehaviour {
	
	public enum type
	{
		more,back
	}
	public type tweenType;
	public TweenPosition tween;
			
	void OnClick(){
			
		if(tweenType==type.more){
			
			tween.from = new Vector3(0f,0f,0f);
			tween.to = new Vector3(-600f,0f,0f);
			tween.Reset();
			tween.duration = 0.3f;
			tween.Play(true);		
		}
		
		if(tweenType==type.back){
			
			tween.to = new Vector3(0f,0f,0f);
			tween.from = new Vector3(-600f,0f,0f);
			tween.Reset();
			tween.duration = 0.3f;
			tween.Play(true);
			
		}	
		
	}
}
