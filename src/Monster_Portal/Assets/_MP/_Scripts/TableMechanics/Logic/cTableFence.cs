/*
 * Raises the jungle fence for a time read from cData and takes it down in two timed steps.
 * LaunchFenceShield shows the fence and starts its upward move. Once the duration passes, Tick
 * calls DeactivateFenceShields, which resets the move and starts a five-second countdown. After
 * that countdown the fence is hidden, cTable.jungleFence is cleared and queued dialogs may open.
 */
using UnityEngine;

public class cTableFence : MonoBehaviour
{
	public static pInactiveReferences refs;

	//LifeDuration
	private static float launchStamp;
	private static float duration;

	private static float stopDuration=5;
	private static float stopStamp;
	private static bool stopIt;
	/// <summary>
	/// Set while a launched fence waits for its duration to run out.
	/// </summary>
	private static bool deactive;

	void Start()
	{
		refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
	}

	//First time Initialization
	static void Initialize()
	{
		launchStamp = 0;
		stopStamp = 0;
		stopIt = false;
		deactive = false;
	}

	//Called per-Frame
	public static void Tick()
	{
		//life-duration check
		if( deactive && (Time.time - launchStamp) > duration )
		{
			DeactivateFenceShields (  );
			launchStamp = 0;
			deactive = false;
		}

		// Second step: after stopDuration seconds the fence object is hidden, if it can be found.
		if ( stopIt && (Time.time - stopStamp) > stopDuration)
		{
			if (refs==null) {
				refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
			}
			if ( refs!=null && refs.fence != null ){
				refs.fence.SetActive( false );
			}
			cTable.jungleFence = false;
			stopIt = false;
			cTable.OpenQuedDlgs( );
		}
	}
 

	//review
	public static void LaunchFenceShield(  )
	{
		Initialize ( );
		refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
		duration = cData.GetTimeForFence( );
		launchStamp = Time.time;
		refs.fence.SetActive(true);
		refs.fence.GetComponent<FenceMoveUpDown>().StartMoveUp();
		deactive = true;
	}

	//Called externaly to clear shields from table
	public static void DeactivateFenceShields (  )
	{
		if (refs==null) {
			refs = GameObject.Find( "InactiveReferences" ).GetComponent<pInactiveReferences>();
		}
		if (refs.fence != null){
			refs.fence.GetComponent<FenceMoveUpDown>().Reset();
			stopIt= true;
			stopStamp=Time.time;
		}

	}

	

}
