// The prizes the player collected and used, by prize (1-10) and colour (0-2), in cMasterPrefs: one collection
// whatever the table id passed, so a prize the banker files on the table played (0 ocean, 1 jungle) is the one
// the lab (table 1), the quest cards (0 or 1 by tier) and the cabinet count.
public static class cPrizeData
{
	public static int Index( int tableId, int prizeId, int color )
	{
		return ( prizeId - 1 ) * 3 + color;
	}

	public static void AddPrize( int tableId, int prizeId, int color )
	{
		cMasterPrefs.Instance.PrizeTotals[Index( tableId, prizeId, color )]++;
	}

	public static int GetCountForPrizeWithColor( int tableId, int prizeId, int color )
	{
		int i = Index( tableId, prizeId, color );
		return cMasterPrefs.Instance.PrizeTotals[i] - cMasterPrefs.Instance.PrizeConsumed[i];
	}

	public static bool HasEnoughPrize( int tableId, int prizeId, int color, int amount )
	{
		return GetCountForPrizeWithColor( tableId, prizeId, color ) >= amount;
	}

	public static void ConsumePrizeWithAmount( int tableId, int prizeId, int color, int amount )
	{
		cMasterPrefs.Instance.PrizeConsumed[Index( tableId, prizeId, color )] += amount;
	}

	public static void ConsumePrizeWithRecipe( int tableId, mRecipe recipe )
	{
		ConsumePrizeWithAmount( tableId, recipe.prize1, 0, recipe.prize1Count );
		ConsumePrizeWithAmount( tableId, recipe.prize2, 1, recipe.prize2Count );
		ConsumePrizeWithAmount( tableId, recipe.prize3, 2, recipe.prize3Count );
	}

	public static int GetAllPrizesCount( int tableId )
	{
		int count = 0;
		for ( int i = 0; i < cMasterPrefs.PrizesPerTable; i++ ) count += cMasterPrefs.Instance.PrizeTotals[i];
		return count;
	}

	/// <summary>True when a locked prize cell of the card in progress still needs this prize: the player holds no
	/// more of it than the cell asks (so one more is wanted, and selling one would take from it).</summary>
	public static bool IsImportantPrize( int tableId, int prizeId, int color )
	{
		int count = GetCountForPrizeWithColor( tableId, prizeId, color );
		int cardId = cQuestData.GetCurrentCardInProgressId( tableId );
		mQuestCard card;
		if ( !gEconomy.questCardsList.TryGetValue( cardId, out card ) ) return false;
		for ( int i = 0; i < card.cellsList.Length; i++ )
		{
			mQuestCell cell = card.cellsList[i];
			if ( cell.type == (int)gConstants.questCellTypes.kCTPrizes && cQuestData.IsCellLocked( cardId, i )
				&& cell.prizeId == prizeId && cell.prizeColor == color && count <= cell.quantity ) return true;
		}
		return false;
	}
}
