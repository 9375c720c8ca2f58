using System.Collections;
using UnityEngine;

// The grand wheel screen: a spin costs a spin token (with none, the shop opens, where tokens are sold); the
// slot won is drawn by the [WHEEL GRAND] slots' probabilities, the wheel turns with pWheelSettings' speeds and
// comes to rest inside that slot's angles, then the slot's reward is paid by its rewardType (1 coins, 2 party
// bucks, 3 gold bars, 4 diamonds) and quantity. spinOn while the wheel turns (the back key and the close wait).
public static class cWheel
{
	public static bool spinOn;
	private static pWheelSettings settings;
	private static Transform wheel;

	public static void OnOpen( GameObject sceneGroup )
	{
		settings = sceneGroup.GetComponent<pWheelSettings>();
		wheel = sceneGroup.transform.Find( "wheel" );
		RefreshTokenDisplay();
		cUI.openingUI = false;
		cLoadingView.Hide();
	}

	/// <summary>Shows the player's spin tokens on the wheel screen's counter.</summary>
	public static void RefreshTokenDisplay()
	{
		GameObject counter = GameObject.Find( "wheelTokenCount" );
		if ( counter != null ) counter.GetComponent<UILabel>().text = cMasterPrefs.Instance.SpinTokens.ToString();
	}

	public static void Spin()
	{
		if ( spinOn ) return;
		if ( cMasterPrefs.Instance.SpinTokens < 1 )
		{
			cUI.redirectOnCloseUI = cUI.UI.grandWheel;
			cUI.sender = cUI.UI.grandWheel;
			cUI.SetUI( cUI.UI.shop );
			return;
		}
		cMasterPrefs.Instance.SpinTokens--;
		RefreshTokenDisplay();
		spinOn = true;
		settings.StartCoroutine( Turn( DrawSlot() ) );
	}

	/// <summary>A [WHEEL GRAND] slot, drawn by the slots' probabilities.</summary>
	private static mWheelSlot DrawSlot()
	{
		float draw = Random.value;
		mWheelSlot drawn = null;
		foreach ( mWheelSlot slot in gEconomy.standardWheelSlots.Values )
		{
			drawn = slot;
			draw -= slot.probability;
			if ( draw < 0f ) break;
		}
		return drawn;
	}

	/// <summary>Turns the wheel at spinMaxSpeed, slows it at spinDecel to spinCoastSpeed and at spinCoastDecel to
	/// rest; it turns at full speed first for as long as it takes to come to rest inside the slot's angles.</summary>
	private static IEnumerator Turn( mWheelSlot slot )
	{
		float direction = settings.spinMaxSpeed < 0f ? -1f : 1f;
		float angle = wheel.localEulerAngles.z;
		float target = ( slot.startAngle + slot.endAngle ) / 2f;
		float slowing = ( settings.spinMaxSpeed * settings.spinMaxSpeed - settings.spinCoastSpeed * settings.spinCoastSpeed ) / ( 2f * settings.spinDecel )
			+ settings.spinCoastSpeed * settings.spinCoastSpeed / ( 2f * settings.spinCoastDecel );
		float fullSpeedTurn = ( ( target - angle ) * direction - slowing ) % 360f;
		if ( fullSpeedTurn < 0f ) fullSpeedTurn += 360f;
		float speed = settings.spinMaxSpeed, turned = 0f;
		while ( speed != 0f )
		{
			float before = speed;
			if ( turned >= fullSpeedTurn )
			{
				float decel = Mathf.Abs( speed ) > Mathf.Abs( settings.spinCoastSpeed ) ? settings.spinDecel : settings.spinCoastDecel;
				speed = direction * Mathf.Max( 0f, Mathf.Abs( speed ) - decel * Time.deltaTime );
			}
			turned += Mathf.Abs( before + speed ) / 2f * Time.deltaTime;
			angle += ( before + speed ) / 2f * Time.deltaTime;
			wheel.localEulerAngles = new Vector3( 0f, 0f, angle );
			yield return null;
		}
		wheel.localEulerAngles = new Vector3( 0f, 0f, target );
		PayReward( slot );
		cLeaderboards.ValidateSpinWheelAchievement();
		RefreshTokenDisplay();
		spinOn = false;
	}

	private static void PayReward( mWheelSlot slot )
	{
		switch ( slot.rewardType )
		{
			case 1: cData.AddCoins( slot.quantity ); break;
			case 2: cData.AddDollars( slot.quantity ); break;
			case 3: cData.AddGoldbars( slot.quantity ); break;
			case 4: cData.AddDiamond( slot.quantity ); break;
		}
	}
}
