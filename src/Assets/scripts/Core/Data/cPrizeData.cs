// The prizes the player collected and used, per table, prize (1-10) and colour (0-2), in cMasterPrefs.
public static class cPrizeData
{
	public static int Index( int tableId, int prizeId, int color )
	{
		return tableId * cMasterPrefs.PrizesPerTable + ( prizeId - 1 ) * 3 + color;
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
		for ( int i = 0; i < cMasterPrefs.PrizesPerTable; i++ ) count += cMasterPrefs.Instance.PrizeTotals[tableId * cMasterPrefs.PrizesPerTable + i];
		return count;
	}

	/// <summary>True when selling one would take a prize that a locked prize cell of the card in progress still
	/// needs: the player holds it, and no more of it than the cell asks.</summary>
	public static bool IsImportantPrize( int tableId, int prizeId, int color )
	{
		int count = GetCountForPrizeWithColor( tableId, prizeId, color );
		int cardId = cQuestData.GetCurrentCardInProgressId( tableId );
		mQuestCard card;
		if ( count == 0 || !gEconomy.questCardsList.TryGetValue( cardId, out card ) ) return false;
		for ( int i = 0; i < card.cellsList.Length; i++ )
		{
			mQuestCell cell = card.cellsList[i];
			if ( cell.type == (int)gConstants.questCellTypes.kCTPrizes && cQuestData.IsCellLocked( cardId, i )
				&& cell.prizeId == prizeId && cell.prizeColor == color && count <= cell.quantity ) return true;
		}
		return false;
	}
}
