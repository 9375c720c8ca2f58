// The quest cards' progress (cMasterPrefs.QuestCards, by card id): a card is revealed when all its twelve
// cells are unlocked, and the next card then opens. Cards 1 to 8 are the tiers; each one unlocks a power.
public static class cQuestData
{
	public const int LastCardId = 8;
	private const int CellsPerCard = 12;

	public static mQuestCardState[] NewCards()
	{
		mQuestCardState[] cards = new mQuestCardState[64];
		for ( int i = 0; i < cards.Length; i++ )
			cards[i] = new mQuestCardState { Id = i, cardLockState = i > 1, cellsStateList = new bool[CellsPerCard] };
		return cards;
	}

	private static mQuestCardState Card( int cardId ) { return cMasterPrefs.Instance.QuestCards[cardId]; }

	public static bool IsCardRevealed( int cardId ) { return Card( cardId ).cardRevealState; }

	public static bool IsCellLocked( int cardId, int cellIndex ) { return !Card( cardId ).cellsStateList[cellIndex]; }

	public static void UnlockCell( int cardId, int cellIndex )
	{
		mQuestCardState card = Card( cardId );
		card.cellsStateList[cellIndex] = true;
		if ( GetUnlockedCellsCount( cardId ) == CellsPerCard )
		{
			card.cardRevealState = true;
			if ( cardId + 1 < cMasterPrefs.Instance.QuestCards.Length ) Card( cardId + 1 ).cardLockState = false;
		}
		cMasterPrefs.Instance.WriteToDisk();
	}

	public static int GetUnlockedCellsCount( int cardId )
	{
		int count = 0;
		foreach ( bool unlocked in Card( cardId ).cellsStateList ) if ( unlocked ) count++;
		return count;
	}

	public static int GetUnlockedQuestCardsCount()
	{
		int count = 0;
		for ( int id = 1; id <= LastCardId; id++ ) if ( IsCardRevealed( id ) ) count++;
		return count;
	}

	/// <summary>The table's first card not revealed yet (ocean 1-4, jungle 5-8; its last card once all are).</summary>
	public static int GetCurrentCardInProgressId( int tableId )
	{
		int last = ( tableId + 1 ) * 4;
		for ( int id = last - 3; id <= last; id++ ) if ( !IsCardRevealed( id ) ) return id;
		return last;
	}

	/// <summary>How many locked cells of the current tier's card the player can pay for now.</summary>
	public static int GetReadyToUnlockCellsCurrentQuest()
	{
		int cardId = gSimulation.currentTier;
		mQuestCard card;
		if ( !gEconomy.questCardsList.TryGetValue( cardId, out card ) ) return 0;
		int count = 0;
		for ( int i = 0; i < card.cellsList.Length; i++ )
			if ( IsCellLocked( cardId, i ) && CanUnlock( card.cellsList[i] ) ) count++;
		return count;
	}

	// what eQuestCellClick asks of each cell type
	private static bool CanUnlock( mQuestCell cell )
	{
		switch ( (gConstants.questCellTypes)cell.type )
		{
			case gConstants.questCellTypes.kCTCoins: return cData.HasEnoughBonusCoins( cell.quantity );
			case gConstants.questCellTypes.kCTBucks: return cData.HasEnoughPartyBucks( cell.quantity );
			case gConstants.questCellTypes.kCTPrizes:
				return cPrizeData.HasEnoughPrize( (int)gConstants.iCardComp.startCollection, cell.prizeId, cell.prizeColor, cell.quantity );
			case gConstants.questCellTypes.kCTCoinBoosts: return cUpgradesData.GetUpgradeLevel( UpgradeType.Chip, cell.prizeId ) >= cell.quantity;
			case gConstants.questCellTypes.kCTKarmaBoosts: return cUpgradesData.GetUpgradeLevel( UpgradeType.Karma, cell.prizeId ) >= cell.quantity;
			case gConstants.questCellTypes.kCTSpecialBoost: return cUpgradesData.GetUpgradeLevel( UpgradeType.Special, cell.prizeId ) >= cell.quantity;
			case gConstants.questCellTypes.kCTCoinsFew: return cMasterPrefs.Instance.CoinScore >= cell.quantity;
			case gConstants.questCellTypes.kCTDiamonds: return cMasterPrefs.Instance.Diamonds >= cell.quantity;
			default: return false;
		}
	}
}
