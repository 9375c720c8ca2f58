/*
 * Three click components for the special and bumper offer dialogs, each choosing its dialog by an
 * offer type set in the Inspector. One opens the dialog, one buys the matching bundle and hides
 * the dialog, and one closes the dialog with a scale animation. Each class declares its own copy
 * of the Special and Bumper enum.
 */
using UnityEngine;

public class eSpecialOfferBuy : MonoBehaviour
{
	public enum offerTypes
	{
		Special,
		Bumper
	}

	public eSpecialOfferBuy.offerTypes type;

	private void OnClick()
	{
		if (this.type == eSpecialOfferBuy.offerTypes.Special)
		{
            // The order differs between types: Special buys before hiding, while Bumper hides
            // before buying.
            cShop.BuyEBundle();

            cHudDialogs.HideSpecialOfferDialog();
        }
        else if (this.type == eSpecialOfferBuy.offerTypes.Bumper)
		{
            cHudDialogs.HideBumperOfferDialog();
            cShop.BuyBBundle();
		}
	}
}

public class eSpecialOfferClick : MonoBehaviour
{
	public enum offerTypes
	{
		Special,
		Bumper
	}

	public eSpecialOfferClick.offerTypes type;

	private void OnClick()
	{
		if (this.type == eSpecialOfferClick.offerTypes.Special)
		{
			cHudDialogs.ShowSpecialOfferDialog();
		}
		else if (this.type == eSpecialOfferClick.offerTypes.Bumper)
		{
			cHudDialogs.ShowBumperOfferDialog();
		}
	}
}

public class eSpecialOfferCloseClick : MonoBehaviour
{
	public enum offerTypes
	{
		Special,
		Bumper
	}

	public GameObject dialogGrpoup;

	public eSpecialOfferCloseClick.offerTypes type;

	private TweenScale tweenComp;

	private void OnClick()
	{
		// The collider stays off during the tween, so the button cannot be clicked again
		// mid-animation.
		base.gameObject.collider.enabled = false;
		this.tweenComp = this.dialogGrpoup.GetComponent<TweenScale>();
		this.tweenComp.from = Vector3.one;
		this.tweenComp.to = new Vector3(1f, 0f, 1f);
		// When the tween finishes, it calls Close on this object.
		this.tweenComp.eventReceiver = base.gameObject;
		this.tweenComp.callWhenFinished = "Close";
		this.tweenComp.duration = 0.2f;
		this.tweenComp.Reset();
		this.tweenComp.Play(true);
		cAudio.PlaySound(cAudio.Sound.InstantKarmaClose);
	}

	private void Close()
	{
		base.gameObject.collider.enabled = true;
		// Leaves the tween set to scale from flat (y 0) back to full size, and clears the receiver
		// so a later play does not call Close.
		this.tweenComp.to = Vector3.one;
		this.tweenComp.from = new Vector3(1f, 0f, 1f);
		this.tweenComp.eventReceiver = null;
		if (this.type == eSpecialOfferCloseClick.offerTypes.Special)
		{
			cHudDialogs.HideSpecialOfferDialog();
		}
		else if (this.type == eSpecialOfferCloseClick.offerTypes.Bumper)
		{
			cHudDialogs.HideBumperOfferDialog();
		}
	}
}
