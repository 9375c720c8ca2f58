/*
 * Plays the win banner in stages using NGUI tweens on the win sprite. Enabling the object replays
 * the scale tween, and outside code calls ShowWinLabel, ShowBoxes and PlayWinRotation as further
 * steps. PlayWinRotation chains two coroutines. After 0.4 s the rotation stops, the sprite is set
 * upright and the alpha tween starts. After another 0.2 s alpha is forced back to full and the
 * position tween starts. resetStates hides the label, boxes and shine and puts the sprite back at
 * (0, 80, 0) with no rotation, ready for the next win.
 */
using UnityEngine;
using System.Collections;
using DebugUtility;

public class SlotMachineWInAnimation : MonoBehaviour {

	public GameObject winSprite,boxes,label,winShine;
	public UISprite winBoxLeft, winBoxRight;

	void OnEnable ()	
	{
		winSprite.GetComponent<TweenScale>().Reset();
		winSprite.GetComponent<TweenScale>().Play(true);
		
	}
	public void ShowWinLabel()
	{
		NGUITools.SetActive(label,true);
		NGUITools.SetActive(winShine,true);
		
	}
	public void PlayWinRotation()
	{
		winSprite.GetComponent<TweenRotation>().Reset();
		winSprite.GetComponent<TweenRotation>().Play(true);
		// Started by name, so the chain can be stopped with StopCoroutine using the same string.
		StartCoroutine("UpdateAlpha");
	}
	public void ShowBoxes()
	{

		// The boxes object must be active before its children's alpha tweens are restarted.
		NGUITools.SetActive(boxes,true);
		winBoxLeft.GetComponent<TweenAlpha>().Reset();
		winBoxLeft.GetComponent<TweenAlpha>().Play(true);
		winBoxRight.GetComponent<TweenAlpha>().Reset();
		winBoxRight.GetComponent<TweenAlpha>().Play(true);
	}

	IEnumerator UpdateAlpha()
	{
		yield return new WaitForSeconds(0.4f);
		winSprite.GetComponent<TweenRotation>().Play(false);
        // Playing in reverse turns the tween on again, so it is disabled straight away and the
        // rotation is zeroed by hand to leave the sprite upright.
        winSprite.GetComponent<TweenRotation>().enabled = false;
		winSprite.transform.localRotation = Quaternion.identity;
		winSprite.GetComponent<TweenAlpha>().Play(true);
		StartCoroutine("UpdatePosition");
	}

	IEnumerator UpdatePosition()
	{
		yield return new WaitForSeconds(0.2f);
		winSprite.GetComponent<TweenAlpha>().Play(false);
        winSprite.GetComponent<TweenAlpha>().enabled = false;
		// The alpha tween was stopped mid-fade, so full opacity is restored directly before the
		// sprite moves.
		winSprite.GetComponent<UISprite>().alpha = 1;
		winSprite.GetComponent<TweenPosition>().Play(true);
	}
	

	public void resetStates()
	{

		NGUITools.SetActive(label, false);
		NGUITools.SetActive(boxes, false);
		NGUITools.SetActive(winShine, false);
		winSprite.transform.localPosition = new Vector3(0, 80, 0);
		winSprite.transform.localRotation = Quaternion.identity;
	}
}
