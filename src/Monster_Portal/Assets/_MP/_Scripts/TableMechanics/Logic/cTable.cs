/*
 * Drives the table's timed power-ups from a per-frame Tick: the portal, comet showers and shakes,
 * coin and monkey drum quakes, and the dozer's back-and-forth push, including the mega dozer. All
 * state lives in static fields. Outside callers start an effect with a Do or Activate method, and
 * later Tick calls advance and end it by comparing Time.time with stored stamps. Initialize must
 * run before Tick reaches the dozer or the shake, because it caches the dozer, the quake plate and
 * collider, the original plate and camera positions, and both collect zone sizes. When an effect
 * ends, OpenQuedDlgs lets queued dialogs open once no power-up is active.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// cTable class.
/// Class that gives external clients a mechanism to launch events or activate abilities
/// on tables.
/// This is a static class.
/// </summary>
public static class cTable {
	// the karma powers of the ocean and jungle tables, as cTableCurrentKarmas numbers them
	public enum eOceanKarma { MEGA_DOZER = 3, CANNON = 4 }
	public enum eJungleKarma { QUAKE = 2, TORNADO = 5, MONKEY_DRUMS = 6, PIGME = 7, MONKEY_MEGA_DOZER = 8, JUNGLE_FENCE = 9, SPIRIT_CALL = 10 }


	/// <summary>
	/// Scene references, found by name on the InactiveReferences object by Initialize or Tick,
	/// whichever runs first.
	/// </summary>
	public static pInactiveReferences refs;

	public static GameObject dozer = null;
	/// <summary>
	/// Direction of the dozer's current stroke. TickDozer flips it at the end marks and forces it
	/// true while the mega dozer runs.
	/// </summary>
	static bool dozerForward = true;

	//Mega dozer
	public static bool megaDozerOn = false;
	/// <summary>
	/// Z mark the mega dozer pushes to in place of gSimulation.dozerMaxPos; read from cData
	/// whenever a mega dozer starts.
	/// </summary>
	public static float megaDozerMax = 0;
	/// <summary>
	/// Stays true after megaDozerOn clears, until the dozer has come back to its minimum, so the
	/// camera zoom-out and the glow last through the back stroke.
	/// </summary>
	public static bool megaDozerGlowOn = false;


	//Portal
	public static bool portalEnabled = false;
	public static float portalStamp = 0;
	/// <summary>
	/// Absolute Time.time at which TickPortal closes the portal. TickDozer also moves it to two
	/// seconds ahead when a mega dozer push ends.
	/// </summary>
	public static float portalExpiry = 0;
	public static GameObject portalPfx = null;

	//Coin collect zone
	static float smallCollectX = 0f;
	static float smallCollectZ = 0f;
	static float bigCollectX = 0f;
	static float bigCollectZ = 0f;

	//Comets, Quakes and Shakes
	static Rigidbody quakePlate = null;
	static BoxCollider quakeCollider = null;
	/// <summary>
	/// Start time and running flag of the plate and camera shake played in TickComets. Every quake
	/// pulse restarts it.
	/// </summary>
	static float cometStamp = 0f;
	static bool cometImpact = false;
	static Vector3 plateOriginalPos = Vector3.zero;

	//burnt comets shower
	static int cometSpawnCount = 0;
	/// <summary>
	/// Comets still to drop, the time of the last drop, and the random wait before the next one.
	/// </summary>
	static float cometLastSpawn = 0;
	static float randomSpawnWindow = 0;

	//Comets
	static float tempKarma;

	// SD 6052
	public static bool isShieldRumble = false;
	
	//comet shake defs
	static float freq = 5;
	/// <summary>
	/// Shake shape is displacement = amplitude * cos(2π·freq·t) / e^(decay·t). startThreshold is
	/// the shortest wait between shower comets.
	/// </summary>
	static float amplitude = 0.04f;
	static float startThreshold = 0.3f;
	static float decay = 1.0f;

	//Quake Power Up
	static float quakeStamp = 0;
	/// <summary>
	/// quakeStamp, quakeDuration and quakePulseStamp are shared by the coin quake and the monkey
	/// drum quake, so starting one restarts the timing of the other.
	/// </summary>
	static float quakeDuration = 0;
	/// <summary>
	/// Starts true with a zero duration, so the first TickQuake ends it at once, hiding
	/// quakePresence and calling OpenQuedDlgs. monkeyDrumQuakeOn behaves the same way, and the
	/// first TickMonkeyDrumQuake calls MonkeyDrum.DeactivateMonkeyDrum.
	/// </summary>
	public static bool quakeOn = true;

	//earth Quake Power Up
	public static bool monkeyDrumQuakeOn = true; // SP 6773

	//Monkey Drum
	public static bool monkeyDrumQuake = false;
	public static bool monkeyMegaDozer = false;
	public static bool jungleFence = false;

	//Spirit
	public static bool spiritCall = false;

	public static bool pigmyAmbush = false;

	public static bool isOceanTableEventReward = false;
	public static bool isJungleTableEventReward = false;

	static float quakePulseStamp = 0;
	static Vector3 camOriginalPos = Vector3.zero;

	static int dozerPushCycle = 1;
	/// <summary>
	/// Halfway between the dozer's min and max Z. Past this point, the third stroke of each cycle
	/// uses the fast speed.
	/// </summary>
	static float dozerMidPointZ = 0;
	
	public static bool tornadoOn = false;
	public static bool isOceanTableCupid = false;
	public static bool isJungleTableCupid = false;

	/// <summary>
	/// Needs the InactiveReferences object in the scene. The small collect zone size stored here is
	/// the one TickPortal restores.
	/// </summary>
	public static void Initialize( GameObject pDozer ) 
	{

		dozer = pDozer;
		
		if( refs == null )
		{
			refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
		}

		smallCollectX = refs.collectZone.transform.localScale.x;
		smallCollectZ = refs.collectZone.transform.localScale.z;

		bigCollectX = refs.deadZone.transform.localScale.x;
		bigCollectZ = refs.deadZone.transform.localScale.z;

		quakePlate = refs.quakePlate.GetComponent<Rigidbody>();
		quakeCollider = refs.quakePlate.GetComponent<BoxCollider>();
		plateOriginalPos = quakePlate.position;

		camOriginalPos = refs.cam.transform.position;

		// Example: dozerMinPos 0 and dozerMaxPos 2 give 0 + (2 - 0) / 2 = 1.
		dozerMidPointZ = gSimulation.dozerMinPos + ( ( gSimulation.dozerMaxPos - gSimulation.dozerMinPos )/2 );
		gTornadoSettings.initialize();

		
	}

	/// <summary>
	/// Per-frame order is portal expiry, comet shower and shake, coin quake, then monkey drum
	/// quake. The dozer moves only while the main menu UI is active.
	/// </summary>
	static public void Tick( )
	{
		//Ticker initialized before Initialize()!
		if( refs == null )
		{
			refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
		}

		TickPortal();
		TickComets();
		TickQuake();
		TickMonkeyDrumQuake();

		if( cUI.activeId == cUI.UI.mainMenu )
		{
			TickDozer();
		}
		
	}

	static void TickQuake(){
		if( quakeOn ){
			// Ends once quakeDuration seconds have passed since quakeStamp; otherwise it emits a
			// pulse every quakePulseInterval seconds. DoCoinQuake zeroes quakePulseStamp, so the
			// first pulse fires on the next tick.
			if( (Time.time - quakeStamp) > quakeDuration ){
				quakeOn = false;
				NGUITools.SetActiveSelf(refs.quakePresence, false);
				OpenQuedDlgs();
			} else if( (Time.time - quakePulseStamp) > gSimulation.quakePulseInterval ){
				//Do Pulse	
				//comet spawn
				cometStamp = Time.time;
				// Restarting the shake timer makes TickComets play the plate and camera shake for
				// each pulse.
				cometImpact = true;
				quakePulseStamp = Time.time;
				Vector3 commonSpawnLocation = Vector3.zero;
				commonSpawnLocation.y = 0.0f;
				// Random.value lies in [0, 1], so x falls in [-4.4, -1.3] and z in [-0.1, 4.3].
				// TickComets drops comets over the same area.
				float xRand = UnityEngine.Random.value;
				commonSpawnLocation.x = -4.4f + ( (xRand) * (3.1f) );
				float zRand = UnityEngine.Random.value;
				commonSpawnLocation.z = -0.1f + ( (zRand) * (4.4f) );

				Object.Instantiate( refs.pfx_groundImpact, commonSpawnLocation, Quaternion.Euler( 0f, 0f, 0f ) );
				cOptions.Vibrate();
			}
		}
	}

	static void TickMonkeyDrumQuake(){
		if( monkeyDrumQuakeOn ){
			// Uses the same stamp and duration as the coin quake. DoMonkeyDrum supplies the
			// duration and ActivateMonkeyDrumQuake the start time.
			if( (Time.time - quakeStamp) > quakeDuration ){
				monkeyDrumQuakeOn = false;

				MonkeyDrum.DeactivateMonkeyDrum();
				OpenQuedDlgs();
			} else if( (Time.time - quakePulseStamp) > gSimulation.quakePulseInterval ){
				//Do Pulse	
				//comet spawn
				cometStamp = Time.time;
				cometImpact = true;
				quakePulseStamp = Time.time;

				cAudio.PlaySound( cAudio.Sound.monkeyDrum );
				

				cOptions.Vibrate();

			}
		}
	}

	//Life Quake :+
	public static void DoCoinQuake( ){
		// Resets the shared quake timers. The quakePresence object is shown only when effects
		// sound is on, while the plate collider is enabled either way.
		quakeStamp = Time.time;
		quakeDuration = cData.GetQuakeDuration();
		quakeOn = true;
		quakePulseStamp = 0;
		
		if(cMasterPrefs.Instance.AfxSoundOn)
		{
			NGUITools.SetActiveSelf(refs.quakePresence, true);
		}
		quakeCollider.enabled = true;

	}

	public static void DoMegaDozer(){
		
		megaDozerOn = true;
		megaDozerGlowOn = true;
		// When cQuestData.IsCardRevealed(3) holds, the mega dozer also opens a portal for 500
		// seconds. TickDozer cuts that expiry to two seconds once the push reaches its mark.
		if( cQuestData.IsCardRevealed( 3 ) ){
			ActivatePortal(500); //SP6053
		}
		cAudio.PlaySound( cAudio.Sound.megaDozer );

		// TickDozer forces the dozer forward until its Z reaches this mark.
		megaDozerMax = cData.GetPushForMegaDozer();

		NGUITools.SetActiveSelf(refs.dozerGlow, true);
		NGUITools.SetActiveSelf(refs.dozerGlow1, true);
		NGUITools.SetActiveSelf(refs.dozerGlow2, true);
	}

	public static void DoTornado(){

		// The prefab's child named pfx_tornado carries the eTornado script, which takes its
		// settings from cData.GetTornadoInfo.
		GameObject newTornado = GameObject.Instantiate( refs.tornado ) as GameObject;
		GameObject tornado = newTornado.transform.FindChild("pfx_tornado").gameObject;
		eTornado tornadoScript = tornado.GetComponent<eTornado>();
		mTornado mT = cData.GetTornadoInfo();
		tornadoScript.initializeTornado(mT);
	}

	public static void DoSpirt(){

		spiritCall = true;

		GameObject newTornado;
		mTornado spirtInfo = cData.GetSpirtInfo();

		// spirtCount 1 and 2 each pick their own prefab; any other count, zero included, uses the
		// level 3 prefab.
		if(spirtInfo.spirtCount == 1){
			newTornado = GameObject.Instantiate( refs.spirtLevel1 ) as GameObject;
		}else if(spirtInfo.spirtCount == 2) {
			newTornado = GameObject.Instantiate( refs.spirtLevel2 ) as GameObject;
		}else {
			newTornado = GameObject.Instantiate( refs.spirtLevel3 ) as GameObject;
		}
		GameObject tornado = newTornado.transform.FindChild("pfx_tornado").gameObject;
		eSpirtCall spirtScript = tornado.GetComponent<eSpirtCall>();
		
		spirtScript.initializeTornado(spirtInfo);
	}



	public static void DoFence( ){

		cAudio.PlaySound( cAudio.Sound.jungleFence );
		
		jungleFence = true;
		cTableFence.LaunchFenceShield( );
	}

	public static void DoPigme( ){
		pigmyAmbush = true;
		PigmeUmbrella.launchPigmeUmbrella( );
	}

	public static void DoMonkeyDrum( ){
		monkeyDrumQuake = true;
		MonkeyDrum.LaunchMonkeyDrum( );
		// Sets only the duration. The quake's start time comes from ActivateMonkeyDrumQuake.
		quakeDuration = cData.GetMonkeyDrumDuration();
	}

	//Monkey Drum Quake Power Up
	public static void ActivateMonkeyDrumQuake(){
		// Zeroing quakePulseStamp makes the first drum pulse fire on the next tick.
		monkeyDrumQuakeOn = true;
		quakeStamp = Time.time;
		quakePulseStamp = 0;
		quakeCollider.enabled = true;
		
	}

	//Angry Monkey Mega Dozer
	public static void ActivateAngryMonkeyMegaDozer(){
		
		monkeyMegaDozer = true;
		megaDozerOn = true;
		megaDozerGlowOn = true;
		cAudio.PlaySound(cAudio.Sound.megaDozer);

		// The push mark depends on the current table's karma fill. Unlike DoMegaDozer, this shows
		// no glow objects and opens no portal, but megaDozerGlowOn still drives the zoom-out and
		// the reset on the return stroke.
		megaDozerMax = cData.GetPushForAngryMonkeyMegaDozer(cTableCurrentKarmas.GetKarmaFillForCurrentTable());
        
	}

	static public void TickComets(){

		// Drops one comet per wait. The wait is 0.3 to 0.8 seconds between comets and zero after
		// the last, so a later SpawnComet drops its first comet on the next tick.
		if( cometSpawnCount > 0 && (Time.time - cometLastSpawn) > randomSpawnWindow ){

			cometSpawnCount--;

			Vector3 commonSpawnLocation = Vector3.zero;
			commonSpawnLocation.y = 11.0f;
			float xRand = UnityEngine.Random.value;
			commonSpawnLocation.x = -4.4f + ( (xRand) * (3.1f) );
			float zRand = UnityEngine.Random.value;
			commonSpawnLocation.z = -0.1f + ( (zRand) * (4.4f) );

			GameObject missile = ( GameObject )GameObject.Instantiate( refs.cometFall, commonSpawnLocation, Quaternion.Euler( 0, 0f, 0f ) ) ;
			cAudio.PlaySound(cAudio.Sound.cometCoin);
			cometLastSpawn = Time.time;
			// Each comet is registered with cSpawner as a burnt coin.
			cSpawner.RegisterSpawn( refs.coinTypeBurnt, missile );

			if( cometSpawnCount > 0 ){
				randomSpawnWindow = startThreshold + (UnityEngine.Random.value * 0.5f);
			} else {
				randomSpawnWindow = 0;
			}

		}

		if( cometImpact ){

			float elapse = Time.time - cometStamp;

			// Example: at t = 0, disp is 0.04; at t = 0.1 the cosine is -1 and e^0.1 ≈ 1.105, so
			// disp ≈ -0.036. The plate moves in Y and Z, the camera only in Y.
			float disp = amplitude * Mathf.Cos( freq * elapse * 2f * Mathf.PI ) / Mathf.Exp( decay * elapse );
			quakePlate.MovePosition( plateOriginalPos + new Vector3( 0, disp, disp ) );
			refs.cam.transform.position = camOriginalPos + new Vector3( 0, disp, 0 );

			// After one second, plate and camera snap back to their stored positions and the
			// collider is disabled.
			if( elapse > 1 ){
				cometImpact = false;
				refs.cam.transform.position = camOriginalPos;
				quakePlate.MovePosition( plateOriginalPos );
				quakeCollider.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// expiry is in seconds from now. Calling again while the portal is open only resets the expiry
	/// and creates no second effect. The collect zone takes the dead zone's X and Z scale and keeps
	/// its own Y.
	/// </summary>
	public static void ActivatePortal( float expiry ){
		
		portalStamp = Time.time;
		portalExpiry = portalStamp + expiry;

		if( !portalEnabled ){
			portalPfx = (GameObject)Object.Instantiate( refs.pfx_portal, Vector3.zero, Quaternion.Euler( 0f, 0f, 0f ) );
			portalEnabled = true;
			gSimulation.collectPortalCoins = true;
			refs.portalCollectZone.SetActive( true );

			//Expand the size of collect Zone
			refs.collectZone.transform.localScale = new Vector3( bigCollectX, refs.collectZone.transform.localScale.y, bigCollectZ );
		}
	}

	public static void TickPortal( ){

		// Restores the collect zone to the size captured in Initialize and destroys the portal
		// effect.
		if( portalEnabled && Time.time > portalExpiry ){
			refs.portalCollectZone.SetActive( false );
			portalEnabled = false;
			gSimulation.collectPortalCoins = false;
			Object.Destroy( portalPfx );

			//shrink back the collectZone
			refs.collectZone.transform.localScale = new Vector3( smallCollectX, refs.collectZone.transform.localScale.y, smallCollectZ );
			OpenQuedDlgs();
		}
	}


	public static void OpenQuedDlgs(){
		//prevent coins go to sack early!
		if( !cHud.isPowerUpActive() ){
			cHudDialogs.OpenQuedDlgIfAny();
		}
	}


	/// <summary>
	/// Moves the dozer by a fixed step each tick, not scaled by frame time, and turns it at the max
	/// and min Z marks.
	/// </summary>
	public static void TickDozer(){

		Vector3 dozerPos = dozer.rigidbody.position;
		float maxMark = gSimulation.dozerMaxPos;

		if( megaDozerOn ){
			maxMark = megaDozerMax;
			dozerForward = true;
		}

		if( dozerForward && (dozerPos.z >= maxMark) ) {		
			dozerForward = false;
			
			if( megaDozerOn ){
				megaDozerOn = false;
				// A mega push that reaches its mark leaves any open portal two more seconds.
				portalExpiry = Time.time + 2.0f;
				OpenQuedDlgs( );
			}				

		} else if( !dozerForward && (dozerPos.z <= gSimulation.dozerMinPos) ) {
			

			if( megaDozerGlowOn ){
				NGUITools.SetActiveSelf(refs.dozerGlow, false);
				NGUITools.SetActiveSelf(refs.dozerGlow1, false);
				NGUITools.SetActiveSelf(refs.dozerGlow2, false);
				megaDozerGlowOn = false;

				refs.cam.GetComponent<AnimateFOV>().Reset();
				monkeyMegaDozer = false;
				OpenQuedDlgs( );
			}
			
			if( isShieldRumble ){
				cAudio.PlaySound( cAudio.Sound.hyperDozer );
			}


			dozerForward = true;
			// Counts strokes 1, 2, 3, then back to 1. The third forward stroke finishes past the
			// midpoint at dozerSpeedFast.
			dozerPushCycle++;

			if( dozerPushCycle == 4 ){
				dozerPushCycle = 1;
			}
			
		}

		Vector3 offset = Vector3.zero;

		if( dozerForward ){
			if( megaDozerOn ){
				offset.z = gSimulation.megaDozerSpeed;
				refs.cam.GetComponent<AnimateFOV>().ZoomIn();
			}
			else if( (dozerPushCycle == 3) && ( dozerPos.z > dozerMidPointZ ) )
			{ //settup and shoot
				offset.z = gSimulation.dozerSpeedFast;
			}
			else
			{
				offset.z = gSimulation.dozerSpeed;
			}
		} else {
			offset.z = -gSimulation.dozerBackSpeed;

			if( megaDozerGlowOn ){
				refs.cam.GetComponent<AnimateFOV>().ZoomOut();
			}
		}

		dozer.rigidbody.MovePosition( dozerPos + offset );
		
	}

	public static void SpawnComet( int count ){
		// Adds to any comets still pending; TickComets drops them one at a time.
		cometSpawnCount += count;
	}

	/// <summary>
	/// Starts the one-second shake and enables the plate collider for it.
	/// </summary>
	public static void CometImpact( ){
		cometStamp = Time.time;
		cometImpact = true;
		quakeCollider.enabled = true;
		cOptions.Vibrate();
	}

	public static void PlayPortalFireWork( Vector3 pos ){
		cAudio.PlaySound( cAudio.Sound.portalSpark );
		Object.Instantiate( refs.portalCoinFirWork, pos, Quaternion.identity );
	}

	//Stop pushing other Tag Power ups when one cannon is active
	static public bool isCannonActive(){
		// Busy while either balls or coins remain.
		return cTableCannon.ballsLeft > 0 || cTableCannon.coinsLeft > 0;
	}

	static public bool isMegaDozerActive(){
		return megaDozerOn;
	}

	static public bool isQuakeOn(){
		return quakeOn;
	}

	static public bool isShieldActive(){
		return cTableShields.isShieldActive(); 
	}

	static public bool isTornadoActive(){
		return tornadoOn;
	}

	static public bool isPortalActive(){
		return portalEnabled;
	}

	static public bool isMonkeyDrumQuakeOn(){
		return monkeyDrumQuake;
	}

	

	static public bool isPigmyAmbushActive(){
		return pigmyAmbush;
	}

	static public bool isMonkeyMegaDozerActive(){
		return monkeyMegaDozer;
	}

	static public bool isSpiritCallActive(){
		return spiritCall;
	}

	static public bool isJungleFenceActive(){
		return jungleFence;
	}

	static public bool IsOceanTable(){
		
		// TableId 0 is the ocean table and 1 the jungle table; any other id is neither.
		return cMasterPrefs.Instance.TableId == 0;
	}
	static public bool IsJungleTable(){
		return cMasterPrefs.Instance.TableId == 1;
	}

}
