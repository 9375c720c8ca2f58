/*
 * Drives one shared jungle door through static flags, so every instance and every caller sees the
 * same state. OpenDoor sets the opening flag; Update then slerps from the closed to the open
 * rotation, and two seconds later the door counts as opened. CloseDoor acts only once the door is
 * opened. It waits two seconds and clears both flags, and Update then eases the door back toward
 * its default rotation. The static methods start their coroutines on cHud.refs, since they have no
 * instance of their own.
 */
using UnityEngine;
using System.Collections;

public class JungleTreeDoor : MonoBehaviour 
{
	private static bool isDoorOpened = false;
	private static bool isDoorOpenning = false;
	private static Vector3 targetYRotation = new Vector3(0, -100, 0);
	private static Vector3 defaultRotation = new Vector3(0, 0, 0);
	private static float speedY = 0.0f;

	public static pInactiveReferences refs;
	void Start () 
	{
		if (refs == null)
			refs = GameObject.Find ("InactiveReferences").GetComponent<pInactiveReferences> ();
        
        // Closes the door immediately at start when table 1's karma fill is below the configured
        // minimum.
        if(cTableCurrentKarmas.GetKarmaFillForTable(1) < gEconomy.generalSettings.minKarma)
            CloseDoorNow();
	}
	
	void Update () 
	{
		if (isDoorOpenning == true) 
		{
			// The interpolation fraction grows by 0.01 each frame, so the door reaches full open
			// after 100 frames; Slerp clamps values above 1.
			speedY += 0.01f;
			transform.localRotation = Quaternion.Slerp(Quaternion.Euler(defaultRotation), Quaternion.Euler(targetYRotation),speedY);
		} 
		else 
		{
			// Closing slerps from the current rotation with a fraction that grows by 0.001 per
			// frame, so the door eases back slowly.
			speedY += 0.001f;
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler(defaultRotation), speedY);
		}
	}

	public static void CloseDoor(){
		if(isDoorOpened == true)
			cHud.refs.StartCoroutine (WaitToCloseDoor());
		
	}

	public static void OpenDoor(){
		EnableFlare ();
		// The guard ignores repeat calls while the door is opening or already open.
		if (isDoorOpened == false && isDoorOpenning == false) 
		{
			speedY = 0.0f;
			cAudio.PlaySound(cAudio.Sound.jungleDoorOpen);
			isDoorOpenning = true;
			cHud.refs.StartCoroutine (WaitForDoorOpen());
		}
	}

	static void EnableFlare(){
		InitializeRefs ();
	}

	static void DisableFlare(){
		InitializeRefs ();
	}

	static IEnumerator WaitToCloseDoor()
	{
		yield return new WaitForSeconds(2.0f);

        // The quake flag is cleared here, two seconds after CloseDoor, together with the closing
        // sound.
        cTable.monkeyDrumQuake = false;
        
        cAudio.PlaySound(cAudio.Sound.jungleDoorClose);
		speedY = 0.0f;
		isDoorOpened = false; 
		isDoorOpenning = false;
		yield return new WaitForSeconds(1.5f);
		DisableFlare ();
	}

	static IEnumerator WaitForDoorOpen()
	{
		yield return new WaitForSeconds(2.0f);
		isDoorOpened = true;
	}

	static void InitializeRefs(){
		if (refs == null)
			refs = GameObject.Find ("InactiveReferences").GetComponent<pInactiveReferences> ();
	}

	public static void CloseDoorNow(){
		speedY = 0f;
		isDoorOpened = false; 
		isDoorOpenning = false;
		DisableFlare ();
	}

}
