using System.Collections;
using UnityEngine;

// The prize cabinet: the prizes the player holds on each table, sold for their coins and party bucks.
public static class cPrizeCabinet
{
	public static pUIPrizeCabinetReferences pcRefs;
	public static int currentPrizeId;
	public static int currentPrizeColor;
	public static int currentTableId;
	public static Vector3 sellbuttonPos;

	// the prizes 1-10, as the prize prefabs name them
	private static readonly string[] prizeNames = { "Candy", "Puppy", "Boom Box", "Chocolates", "Penguin", "Clock", "Panda", "Car",
		"Monkey", "Jester" };

	public static void OnOpen( GameObject sceneGroup )
	{
		pcRefs = GameObject.Find( "UIPrizeCabinetReferences" ).GetComponent<pUIPrizeCabinetReferences>();
		UpdateTableSpecificTxtrs( cMasterPrefs.Instance.TableId );
		RefreshCountLables();
		HideDialog();
		cUI.openingUI = false;
		cLoadingView.Hide();
	}

	/// <summary>The ocean table's cabinet has the carnival header and slots, the jungle's the voodoo ones.</summary>
	public static void UpdateTableSpecificTxtrs( int tableId )
	{
		bool ocean = tableId == 0;
		NGUITools.SetActive( pcRefs.carnivalHF, ocean );
		NGUITools.SetActive( pcRefs.vodoHF, !ocean );
		foreach ( GameObject slot in pcRefs.slots ) NGUITools.SetActive( slot, ocean );
		foreach ( GameObject slot in pcRefs.Vodooslots ) NGUITools.SetActive( slot, !ocean );
	}

	/// <summary>The player's coins and bucks, and each slot's counts of its prize (slot i: prize i+1) in the three colours.</summary>
	public static void RefreshCountLables()
	{
		if ( pcRefs == null ) return;
		pcRefs.coinsLabel.text = cMasterPrefs.Instance.Coins.ToString();
		pcRefs.bucksLabel.text = cMasterPrefs.Instance.Dollars.ToString();
		RefreshSlots( pcRefs.slots, 0 );
		RefreshSlots( pcRefs.Vodooslots, 1 );
	}

	private static void RefreshSlots( GameObject[] slots, int tableId )
	{
		for ( int i = 0; i < slots.Length; i++ )
		{
			pUIPrizeCabinetSlotReferences slot = slots[i].GetComponent<pUIPrizeCabinetSlotReferences>();
			slot.countYellow.text = cPrizeData.GetCountForPrizeWithColor( tableId, i + 1, 0 ).ToString();
			slot.countBlue.text = cPrizeData.GetCountForPrizeWithColor( tableId, i + 1, 1 ).ToString();
			slot.countRed.text = cPrizeData.GetCountForPrizeWithColor( tableId, i + 1, 2 ).ToString();
		}
	}

	public static void SetSelectedPrizeInfo( int prizeId, int color, int tableId )
	{
		currentPrizeId = prizeId;
		currentPrizeColor = color;
		currentTableId = tableId;
	}

	public static void ShowSellConfirmationDialog( int prizeId, int color, int tableId )
	{
		pcRefs.dlgPrizeName.text = prizeNames[prizeId - 1];
		pcRefs.dlgPrizeImg.spriteName = cQuestCard.GetPrizeSpriteName( tableId, prizeId, color );
		NGUITools.SetActive( pcRefs.dialogBlocker, true );
		NGUITools.SetActive( pcRefs.sellDialog, true );
	}

	public static void HideDialog()
	{
		NGUITools.SetActive( pcRefs.sellDialog, false );
		NGUITools.SetActive( pcRefs.dialogBlocker, false );
	}

	public static void SellSelectedPrize()
	{
		SellPrize( currentPrizeId, currentPrizeColor, currentTableId );
	}

	/// <summary>Sells one of the prize for its value on that table; nothing when the player has none.</summary>
	public static void SellPrize( int prizeId, int color, int tableId )
	{
		if ( !cPrizeData.HasEnoughPrize( tableId, prizeId, color, 1 ) ) return;
		cPrizeData.ConsumePrizeWithAmount( tableId, prizeId, color, 1 );
		cData.PayPrizeValue( tableId, prizeId );
		cMasterPrefs.Instance.WriteToDisk();
		RefreshCountLables();
	}

	/// <summary>Floats a coin and a buck from the sold prize up to the counters.</summary>
	public static void FloatCoinsAndBucks()
	{
		iTween.Stop();
		Float( pcRefs.floatingBucks, 1004.22f );
		Float( pcRefs.floatingCoins, 1004.1f );
	}

	private static void Float( GameObject go, float x )
	{
		go.SetActive( true );
		go.transform.localPosition = sellbuttonPos;
		Hashtable args = new Hashtable();
		args.Add( "time", 0.75f );
		args.Add( "easetype", iTween.EaseType.easeOutCubic );
		args.Add( "looptype", iTween.LoopType.none );
		args.Add( "path", new Vector3[] { go.transform.position, new Vector3( x, pcRefs.dragCamera.transform.position.y + 1f, 0f ) } );
		iTween.MoveTo( go, args );
	}
}
