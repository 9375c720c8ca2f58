using System.Collections;
using UnityEngine;

// The pigmy ambush of the jungle table: the umbrella opens when the karma bar reaches its minimum (with the
// pigmy power chosen); launched, the pigmies push the coins on the table forward for a while.
public class PigmeUmbrella : MonoBehaviour
{
	public static bool isActivated;
	private static PigmeUmbrella instance;

	public float pushForce = 2f;
	public float pushInterval = 0.5f;

	void Awake()
	{
		instance = this;
	}

	public static void ActivatePigmeUmbrella()
	{
		isActivated = true;
		if ( instance != null ) NGUITools.SetActiveSelf( instance.gameObject, true );
	}

	public static void launchPigmeUmbrella()
	{
		ActivatePigmeUmbrella();
		if ( instance != null ) instance.StartCoroutine( instance.Ambush( 3f + cMasterPrefs.Instance.PowerupLevels[1] ) );
	}

	private IEnumerator Ambush( float duration )
	{
		float end = Time.time + duration;
		while ( Time.time < end )
		{
			foreach ( mTableInstance item in gSimulation.tableItems_Jungle )
				if ( item.instance != null && item.instance.rigidbody != null ) item.instance.rigidbody.AddForce( Vector3.forward * pushForce );
			yield return new WaitForSeconds( pushInterval );
		}
		isActivated = false;
		cTable.pigmyAmbush = false;
	}
}
