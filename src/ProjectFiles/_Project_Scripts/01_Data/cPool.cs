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
		List<mPoolPrize> pool = new List<mPoolPrize>();
		int cardId = cQuestData.GetCurrentCardInProgressId( tableId );
		mQuestCard card;
		if ( gEconomy.questCardsList.TryGetValue( cardId, out card ) )
			for ( int i = 0; i < card.cellsList.Length; i++ )
			{
				mQuestCell cell = card.cellsList[i];
				if ( cell.type != (int)gConstants.questCellTypes.kCTPrizes || !cQuestData.IsCellLocked( cardId, i ) ) continue;
				int missing = cell.quantity - cPrizeData.GetCountForPrizeWithColor( tableId, cell.prizeId, cell.prizeColor );
				if ( missing > 0 ) pool.Add( new mPoolPrize { id = cell.prizeId, color = cell.prizeColor, requiredCount = missing } );
			}
		cMasterPrefs.Instance.NeededPool = pool;
	}

	public static bool IsNeededPrizeAvailable()
	{
		InitializeNeededPools();
		return cMasterPrefs.Instance.NeededPool.Count > 0;
	}
}
