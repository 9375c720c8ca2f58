/*
 * Manages the timed coin shields, three shield objects per side plus a wall on each side.
 * LaunchShields shows and resets them and records launchStamp. Tick deactivates them once the
 * duration from cData passes, then hides the shield objects two seconds later. A nonzero
 * launchStamp is what marks the shields as active. When quest card 2 is revealed, launching also
 * speeds up the dozer and deactivating slows it back down.
 */
using System.Collections;
using UnityEngine;

public static class cTableShields
{
	public static pInactiveReferences refs;

	//LifeDuration
	static float launchStamp;
	static float duration;

	static float stopDuration=2;
	static float stopStamp;
	static bool stopIt;

	/// <summary>
	/// Example: a dozerSpeed of 0.02 becomes 0.06 while card 2 shields are up, and limiterWaitTime
	/// is divided by 3 for the same span.
	/// </summary>
	static float dozerSpeedFactor = 3f;

	public static void Initialize(  )
	{
		refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();

		refs.shieldLeft1.SetActive( false );
		refs.shieldLeft2.SetActive( false );
		refs.shieldLeft3.SetActive( false );

		refs.shieldRight1.SetActive( false );
		refs.shieldRight2.SetActive( false );
		refs.shieldRight3.SetActive( false );

		//Wall Init
		NGUITools.SetActiveSelf(refs.shieldLeftWall, false);
		NGUITools.SetActiveSelf(refs.shieldRightWall, false);


		

	}

	//@review
	public static void Tick( )
	{
		// Runs before the active check, so the delayed hide still happens after launchStamp has
		// been cleared.
		if( stopIt && (Time.time - stopStamp) > stopDuration)
		{
			refs.shieldLeft1.SetActive( false );
			refs.shieldLeft2.SetActive( false );
			refs.shieldLeft3.SetActive( false );

			refs.shieldRight1.SetActive( false );
			refs.shieldRight2.SetActive( false );
			refs.shieldRight3.SetActive( false );

			stopIt = false;
		}

		if( launchStamp == 0 ){
			return;
		}

		//life-duration check
		if( (Time.time - launchStamp) > duration )
		{
			DeactivateShields (  );
			launchStamp = 0;

			cTable.OpenQuedDlgs( );
		}
	}

	//review
	public static void LaunchShields(  )
	{
		if( refs == null ){
			
			refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();

		}
		
		// Relaunching while active restarts the duration and cancels any pending delayed hide.
		duration = cData.GetTimeForCoinShield( );
		launchStamp = Time.time;
		stopIt = false;

		refs.shieldLeft1.SetActive( true );
		refs.shieldLeft2.SetActive( true );
		refs.shieldLeft3.SetActive( true );

		refs.shieldRight1.SetActive( true );
		refs.shieldRight2.SetActive( true );
		refs.shieldRight3.SetActive( true );

		refs.shieldLeft1.GetComponent<ShieldRimShade>().Reset();
		refs.shieldLeft2.GetComponent<ShieldRimShade>().Reset();
		refs.shieldLeft3.GetComponent<ShieldRimShade>().Reset();

		refs.shieldRight1.GetComponent<ShieldRimShade>().Reset();
		refs.shieldRight2.GetComponent<ShieldRimShade>().Reset();
		refs.shieldRight3.GetComponent<ShieldRimShade>().Reset();

		refs.shieldLeft1.GetComponent<ShieldPropRotate>().Reset();
		refs.shieldLeft2.GetComponent<ShieldPropRotate>().Reset();
		refs.shieldLeft3.GetComponent<ShieldPropRotate>().Reset();

		refs.shieldRight1.GetComponent<ShieldPropRotate>().Reset();
		refs.shieldRight2.GetComponent<ShieldPropRotate>().Reset();
		refs.shieldRight3.GetComponent<ShieldPropRotate>().Reset();

		cAudio.PlaySound( cAudio.Sound.coinShield );
		
		//Enable Wall
		
		NGUITools.SetActiveSelf(refs.shieldLeftWall, true);
		NGUITools.SetActiveSelf(refs.shieldRightWall, true);

		//Card 3
		if( cQuestData.IsCardRevealed( 2 ) ){
			cTable.isShieldRumble = true;
			gSimulation.dozerSpeed *= dozerSpeedFactor;
			gSimulation.dozerSpeedFast *= dozerSpeedFactor;
			gSimulation.dozerBackSpeed *= dozerSpeedFactor;
			// DeactivateShields undoes these with the same factor, and only if card 2 is still
			// revealed at that point.
			gSimulation.limiterWaitTime /= dozerSpeedFactor;
			NGUITools.SetActive( refs.dozerGlow, true );
			NGUITools.SetActive( refs.dozerGlow1, true );
			NGUITools.SetActive( refs.dozerGlow2, true );
		}

	}

	

	
	/// <summary>
	/// Zero means no shield; Tick and DeactivateShields both reset it to zero.
	/// </summary>
	static public bool isShieldActive(){
		return launchStamp != 0;
	}

	//Called externaly to clear shields from table
	public static void DeactivateShields (  )
	{
		if( refs == null ){			
			refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
		}

		refs.shieldLeft1.GetComponent<ShieldRimShade>().Stop();
		refs.shieldLeft2.GetComponent<ShieldRimShade>().Stop();
		refs.shieldLeft3.GetComponent<ShieldRimShade>().Stop();

		refs.shieldRight1.GetComponent<ShieldRimShade>().Stop();
		refs.shieldRight2.GetComponent<ShieldRimShade>().Stop();
		refs.shieldRight3.GetComponent<ShieldRimShade>().Stop();

		refs.shieldLeftWall.GetComponent<ShieldWallMove>().Reset( );
		refs.shieldRightWall.GetComponent<ShieldWallMove>().Reset( );

		//Disable Wall
		NGUITools.SetActiveSelf(refs.shieldLeftWall, false);
		NGUITools.SetActiveSelf(refs.shieldRightWall, false);

		// The shield objects stay visible for stopDuration more seconds until Tick hides them.
		stopIt=true;
		stopStamp=Time.time;
		launchStamp = 0;

		if( cQuestData.IsCardRevealed( 2 ) ){
			gSimulation.dozerSpeed /= dozerSpeedFactor;
			gSimulation.dozerSpeedFast /= dozerSpeedFactor;
			gSimulation.dozerBackSpeed /= dozerSpeedFactor;
			gSimulation.limiterWaitTime *= dozerSpeedFactor;
			NGUITools.SetActive( refs.dozerGlow, false );
			NGUITools.SetActive( refs.dozerGlow1, false );
			NGUITools.SetActive( refs.dozerGlow2, false );
		}
		
		cTable.isShieldRumble = false;
	}

	/// <summary>
	/// A coroutine, so a MonoBehaviour has to start it. After three seconds it starts a coin quake.
	/// </summary>
	static public IEnumerator WaitAndDoQuake( ){
		yield return new WaitForSeconds(3f);
		cTable.DoCoinQuake( );
	}

}
