using UnityEngine;

// The prize the prize bar drops next: drawn at random (a colour less often the rarer it is), or, bought with
// gold bars, one that the quest in progress needs.
public static class cNextBarPrize
{
	public static mNextPrize GetNextPrize()
	{
		return new mNextPrize { prizeId = cMasterPrefs.Instance.NextPrizeId, prizeColor = cMasterPrefs.Instance.NextPrizeColor };
	}

	private static void Set( int prizeId, int color )
	{
		cMasterPrefs.Instance.NextPrizeId = prizeId;
		cMasterPrefs.Instance.NextPrizeColor = color;
		// Written at once, so the shown prize survives a restart.
		cMasterPrefs.Instance.WriteToDisk();
	}

	public static void DecideNextRandomPrize()
	{
		float roll = Random.value;
		// The int Range excludes its upper bound, so ids run 1 to 10. Colour 0 comes up 60% of the
		// time, colour 1 30% and colour 2 10%.
		Set( Random.Range( 1, 11 ), roll < 0.6f ? 0 : roll < 0.9f ? 1 : 2 );
	}

	/// <summary>A new random prize, other than the one shown.</summary>
	public static void ChangeNextToRandomOnBuy()
	{
		mNextPrize current = GetNextPrize();
		// Draws again until the id or the colour differs from the shown prize.
		do DecideNextRandomPrize();
		while ( GetNextPrize().prizeId == current.prizeId && GetNextPrize().prizeColor == current.prizeColor );
	}

	public static void ChangeNextToNeeded()
	{
		if ( !cPool.IsNeededPrizeAvailable() ) return;
		// Every needed prize is equally likely, whatever its requiredCount.
		mPoolPrize needed = cMasterPrefs.Instance.NeededPool[Random.Range( 0, cMasterPrefs.Instance.NeededPool.Count )];
		Set( needed.id, needed.color );
	}
}
