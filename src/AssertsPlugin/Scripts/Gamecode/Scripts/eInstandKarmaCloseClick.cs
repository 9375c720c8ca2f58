/*
 * Closes the instant karma dialog by collapsing it vertically over 0.2 s and then calling the
 * dialog close.
 */
using UnityEngine;

public class eInstandKarmaCloseClick : MonoBehaviour
{
	private TweenScale tweenComp;
	public GameObject dialogGrpoup;

	void OnClick ()
	{
	    tweenComp = dialogGrpoup.GetComponent<TweenScale> ();
		tweenComp.from = Vector3.one;
		tweenComp.to = new Vector3(1f,0f,1f);
		tweenComp.eventReceiver = this.gameObject;
		tweenComp.callWhenFinished = "Close";
		tweenComp.duration = 0.2f;
		tweenComp.Reset ();
		tweenComp.Play(true);
		cAudio.PlaySound(cAudio.Sound.InstantKarmaClose);		
	}

	void Close()
	{
		// Restores the opening direction and clears the receiver, so the next opening tween grows
		// the dialog without calling Close again.
		tweenComp.to = Vector3.one;
		tweenComp.from = new Vector3(1f,0f,1f);
		tweenComp.eventReceiver = null;
		cHudDialogs.CloseInstantKarmaDialog ();	
	}
}
