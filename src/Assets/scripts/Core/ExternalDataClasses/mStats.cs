using UnityEngine;

using DebugUtility;

/// <summary>
/// Running play counters. The constructor sizes the per-prize and quest arrays; other fields start
/// at zero.
/// </summary>
public class mStats
{
	public struct PrizeCount
	{
		public int a;
		public int b;
		public int c;
	}
	// phone restart/game restart tracking
	public float startTime;
	public float lastSessionStart;

	public int coinsBanked;
	public int coinsGuttered;
	public int coinsEarned;
	// per table, track totals of coins, bonus coins, karma, bucks, level
	
	public int bonusCoinsBanked;
	
	public int partyBucks;
	
	// phone tracking across phone restarts
	public float netSessionLength;
	public int sessionCount;
	
	public float netOfflinePeriod;
	public int offlineCount;
	
	// new meal stats
	public int BounusCoinsDropped;
	public int coinsDropped;
	// total number of prizes dropped per prize index per quadrant
	public int[,] totalPrizesDroped;
	public int[,] totalPrizesBanked;

	//number of quest cells and cards completed per quadrant
	public int[,] questCellsRevealed;
	public int[] questCardsRevealed;
	
	
	public int spinTokensDropped;
	public int spinTokensBanked;
	public int totalPrizeSold;
	
	
	public mStats(){
		// First index 0..10, second index 0..2 (quadrant).
		totalPrizesBanked = new int[11,3];
		totalPrizesDroped = new int[11,3];
		
		// 4 by 12, the same counts as the older quest-card layout of 4 cards with 12 cells.
		questCellsRevealed = new int[4,12];
		questCardsRevealed = new int[4];
	}

}
