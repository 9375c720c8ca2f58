using UnityEngine;

// The grand wheel screen: spins cost spin tokens; spinOn while the wheel turns (the back key waits for it).
public static class cWheel
{
	public static bool spinOn;

	/// <summary>Shows the player's spin tokens on the wheel screen's counter.</summary>
	public static void RefreshTokenDisplay()
	{
		GameObject counter = GameObject.Find( "wheelTokenCount" );
		if ( counter != null ) counter.GetComponent<UILabel>().text = cMasterPrefs.Instance.SpinTokens.ToString();
	}
}
