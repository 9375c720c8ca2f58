using System.Collections.Generic;

// The needed pool: the prizes the quest card in progress still needs (id, colour and how many more), from
// which the prize bar can be set to drop a needed prize.
public static class cPool
{
	public static void Initialize()
	{
		InitializeNeededPools();
	}

	public static void InitializeNeededPools()
	{
		InitializeNeededPool( cMasterPrefs.Instance.TableId );
	}

	public static void InitializeNeededPool( int tableId )
	{
		cMasterPrefs.Instance.NeededPool = NeededPrizes( tableId );
	}

	/// <summary>The prizes still missing for the locked prize cells of the card in progress.</summary>
	public static List<mPoolPrize> NeededPrizes( int tableId )
	{
		// An unknown card gives an empty pool.
		List<mPoolPrize> pool = new List<mPoolPrize>();
		int cardId = cQuestData.GetCurrentCardInProgressId( tableId );
		mQuestCard card;
		if ( gEconomy.questCardsList.TryGetValue( cardId, out card ) )
			for ( int i = 0; i < card.cellsList.Length; i++ )
			{
				mQuestCell cell = card.cellsList[i];
				// Only locked prize cells count; every other cell type is skipped.
				if ( cell.type != (int)gConstants.questCellTypes.kCTPrizes || !cQuestData.IsCellLocked( cardId, i ) ) continue;
				// Missing is the quantity minus the count held of that id and colour. Cells
				// already met or exceeded are left out.
				int missing = cell.quantity - cPrizeData.GetCountForPrizeWithColor( tableId, cell.prizeId, cell.prizeColor );
				if ( missing > 0 ) pool.Add( new mPoolPrize { id = cell.prizeId, color = cell.prizeColor, requiredCount = missing } );
			}
		return pool;
	}

	public static bool IsNeededPrizeAvailable()
	{
		// Rebuilds the pool on every call, so it follows current holdings. Callers then read
		// NeededPool.
		InitializeNeededPools();
		return cMasterPrefs.Instance.NeededPool.Count > 0;
	}
}
