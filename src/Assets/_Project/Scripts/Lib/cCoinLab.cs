/*
 * Drives a three-tab upgrade lab screen (Chip, Karma, Special) through static state shared by
 * every method. OnOpen finds the scene's reference component and calls SetTab with force. SetTab
 * switches the tab widgets, colours, visible cells and slot contents through LoadSlots, then
 * UpdateCameraPosition applies and clears dragCameraOffset. Tick is throttled to once a second and
 * runs TickSlots, which advances research timers for the current tab and completes upgrades.
 * StartResearch spends prizes and DoUpgrade spends dollars. Dialogs record their elements and
 * block camera input until HideDialog restores it. OnClose resets the shared state, and
 * SetTabToOpen must run before OnOpen to land on a specific slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DebugUtility;

public static class cCoinLab
{

	/// <summary>
	/// Assigned in OnOpen and nulled in OnClose; LoadSlots, SetTab and the tab builders use it
	/// unchecked, so they require OnOpen to have run first.
	/// </summary>
	public static pUICoinLabReferences refs;
	/// <summary>
	/// Time.time of the last TickSlots run. It starts at 0, so the first pass happens once a full
	/// second of game time has elapsed.
	/// </summary>
	private static float coinTickStamp;
	/// <summary>
	/// Tab shown and ticked. It starts as Karma and OnClose sets it back to Karma.
	/// </summary>
	private static UpgradeType currentTab = UpgradeType.Karma;
	/// <summary>
	/// Seconds of research left, keyed by 1-based upgrade id. Only the Chip tab writes it in
	/// TickSlots, and OnOpen clears it.
	/// </summary>
	public static Dictionary<int,double> secondsLeftInUpgrade = new Dictionary<int,double>();
	/// <summary>
	/// Vertical local position for the draggable camera, applied once by UpdateCameraPosition and
	/// then zeroed. Negative values scroll down, at 248 units per row.
	/// </summary>
	public static float dragCameraOffset = 1200.0f;
	/// <summary>
	/// Cleared by SetTabToOpen so OnOpen keeps the offset it computed; OnClose sets it back.
	/// </summary>
	public static bool isNormalNavigation = true;
	public static bool uiInitialized = false;
	public static List<GameObject> activeDialogElements = new List<GameObject>();
	/// <summary>
	/// OnClose does not reset this, so the achievement validation in OnOpen runs only on the first
	/// open while the static state lives.
	/// </summary>
	private static bool achievementsCheckedPerSession = false;

	/// <summary>
	/// Preselects a tab and scrolls to the row for id. Karma ids are shifted down by 5 and Chip ids
	/// above 2 lose one. Example: Karma id 7 gives row 2 and offset -496; Chip id 4 gives row 3 and
	/// offset -744.
	/// </summary>
	public static void SetTabToOpen(UpgradeType tab, int id)
	{
		cCoinLab.isNormalNavigation = false;

		cCoinLab.currentTab = tab;

		if(cCoinLab.currentTab != UpgradeType.Special){
			if(cCoinLab.currentTab == UpgradeType.Karma){
				id -= 5;
			}
	
			if(cCoinLab.currentTab == UpgradeType.Chip && id > 2){
				id--;
			}
			
			// The int product is negative or zero and converts to float on assignment.
			cCoinLab.dragCameraOffset = 0-248*id;
		} else {
			cCoinLab.dragCameraOffset = 0.0f;
		}
	}


	/// <summary>
	/// Order matters here. refs must be found before SetTab, and uiInitialized is set only after
	/// the slots are built, so TickSlots does not touch the cells until then.
	/// </summary>
	public static void OnOpen( GameObject sceneGroup )
	{
		cCoinLab.secondsLeftInUpgrade.Clear();
		// If no child has this name, Find returns null and the GetComponent call throws.
		refs = sceneGroup.transform.Find("UICoinLabReferences").GetComponent<pUICoinLabReferences>();
		
		// On a plain open of the Karma tab at the jungle table, the camera starts at 0 instead of
		// the current offset, which is 1200 before any UpdateCameraPosition call.
		if( cCoinLab.isNormalNavigation && cCoinLab.currentTab == UpgradeType.Karma && cTable.IsJungleTable() ){
			cCoinLab.dragCameraOffset = 0;
		}
		
		// The force flag is needed because currentTab often already equals the tab, and SetTab
		// would otherwise return without building anything.
		SetTab( cCoinLab.currentTab, true );
		cCoinLab.uiInitialized = true;
		refs.scrollDetector.enabled = true;
		cUI.openingUI = false;
		
		Resources.UnloadUnusedAssets();
		
		if( !achievementsCheckedPerSession ){
			cLeaderboards.ValidateUpgradeChipsAchievement();
			achievementsCheckedPerSession = true;
		}
		
		cLoadingView.Hide();
	}

	/// <summary>
	/// secondsLeftInUpgrade is not cleared here; OnOpen clears it on the next open.
	/// </summary>
	public static void OnClose()
	{
		refs = null;
		uiInitialized = false;
		currentTab = UpgradeType.Karma;
		isNormalNavigation = true;
		activeDialogElements.Clear();
	}

	/// <summary>
	/// Checks for null so it can be called while the lab is closed.
	/// </summary>
	public static void RefreshBucks()
	{
		if( refs != null )
		{
			refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
		}
	}

	/// <summary>
	/// Rebuilds every cell of one tab. id is the 1-based upgrade id for each cell in list order.
	/// The Special tab skips id 3, so its cells map to ids 1, 2, 4 and onward.
	/// </summary>
	public static void LoadSlots(UpgradeType type)
	{
		refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
		List<GameObject> slotCells;
		if( type == UpgradeType.Chip )
		{
			// Each bgNeon helper also does its own scene and refs check before lighting cells.
			UpdateCoinCellsBgNeon();
			slotCells = refs.coin_slot_set;
		}
		else if( type == UpgradeType.Karma )
		{
			UpdateKarmaCellsBgNeon();
			slotCells = refs.karma_slot_set;
		}
		else
		{
			UpdateSpecialsCellsBgNeon();
			slotCells = refs.special_slot_set;
		}
		
		int id = 1;
		// The 0-based name index for Karma cells; Chip and Special names are not set here.
		int karmaIndex = 0;
		foreach( GameObject obj in slotCells )
		{
			pSlotReferences slotRefs = obj.GetComponent<pSlotReferences>();
			// Turns all dynamic widgets off first so that nothing from the cell's previous state
			// stays visible. The code below then turns on only what applies.
			HideDynamic( slotRefs );

			if( type == UpgradeType.Karma ){
				slotRefs.lblName.text = cData.GetNameStringForId( karmaIndex, UpgradeType.Karma);
				karmaIndex++;
			} else if( type == UpgradeType.Special && id == 3 ){
				id++;
			}
			
			int upgradeLevel = cUpgradesData.GetUpgradeLevel( type, id );

			// set upgrade level and the stars that show it
			slotRefs.lblLevel.text = "Level " + upgradeLevel;
			// Turns on one star per level, so levelStars needs at least as many entries as the
			// highest level reached.
			for( int i = 0; i < upgradeLevel; i++ )
			{
				NGUITools.SetActive( slotRefs.levelStars[ i ], true );
			}

			// Set the item counters
			int tableId = (int)eTableType.Jungle;
			mRecipe recipe = cData.GetRecipeForUpgrade( type, id, upgradeLevel );
			int ownedPrizeCount1 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize1, 0 );
			int ownedPrizeCount2 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize2, 1 );
			int ownedPrizeCount3 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize3, 2 );
			int upgradeState = cUpgradesData.GetUpgradeState( type, id );

			// An ingredient shows a check when enough is owned, when the upgrade is maxed, or when
			// research is running (state 1). Otherwise it shows owned/needed; owning 2 of 5 gives
			// "2/5". The third argument, 0, 1 or 2, selects the colour for each ingredient.
			if( ownedPrizeCount1 >= recipe.prize1Count || upgradeLevel == cUpgradesData.MaxLevel || upgradeState == 1 ){
				NGUITools.SetActive( slotRefs.checks[ 0 ], true );
				NGUITools.SetActive( slotRefs.lblCount1.gameObject, false );
			} else {
				slotRefs.lblCount1.text = ownedPrizeCount1 + "/" + recipe.prize1Count;
				NGUITools.SetActive( slotRefs.lblCount1.gameObject, true );
			}
			if( ownedPrizeCount2 >= recipe.prize2Count || upgradeLevel == cUpgradesData.MaxLevel || upgradeState == 1 ){
				NGUITools.SetActive( slotRefs.checks[ 1 ], true );
				NGUITools.SetActive( slotRefs.lblCount2.gameObject, false );
			} else {
				slotRefs.lblCount2.text = ownedPrizeCount2 + "/" + recipe.prize2Count;
				NGUITools.SetActive( slotRefs.lblCount2.gameObject, true );
			}
			if( ownedPrizeCount3 >= recipe.prize3Count || upgradeLevel == cUpgradesData.MaxLevel || upgradeState == 1 ){
				NGUITools.SetActive( slotRefs.checks[ 2 ], true );
				NGUITools.SetActive( slotRefs.lblCount3.gameObject, false );
			} else {
				slotRefs.lblCount3.text = ownedPrizeCount3 + "/" + recipe.prize3Count;
				NGUITools.SetActive( slotRefs.lblCount3.gameObject, true );
			}

			// Maxed cells show only the maxed badge. State 0 shows the research and instant
			// buttons, and state 1 shows the progress bar, timer and speed-up. researchSpeedups is
			// indexed by the target level, so level 2 reads entry 3.
			if( upgradeLevel == cUpgradesData.MaxLevel )
			{
				NGUITools.SetActive( slotRefs.maxedOut, true );
			}
			else if( upgradeState == 0 )
			{
				NGUITools.SetActive( slotRefs.btnResearch, true );
				NGUITools.SetActive( slotRefs.btnInstant, true );
				NGUITools.SetActive( slotRefs.lblInstantCost.gameObject, true );
				slotRefs.lblInstantCost.text = gEconomy.researchSpeedups[upgradeLevel + 1].instantCost.ToString();
			}
			else if ( upgradeState == 1 )
			{
				NGUITools.SetActive( slotRefs.fillBar, true );
				NGUITools.SetActive( slotRefs.fillBarCover, true );
				NGUITools.SetActive( slotRefs.btnSpeedUp, true );
				NGUITools.SetActive( slotRefs.lblTime.gameObject, true );
				NGUITools.SetActive( slotRefs.btnSpeedUp, true );
				NGUITools.SetActive( slotRefs.lblSpeedUpCost.gameObject, true );
				slotRefs.lblSpeedUpCost.text = gEconomy.researchSpeedups[upgradeLevel + 1].dollars.ToString();
			}
			id++;
		}
	}

	/// <summary>
	/// Re-skins a cell's three buttons for the current table. The Coin table returns without
	/// changes, and the Jungle table sets the "j." sprite names.
	/// </summary>
	private static void UpdateBtnTextures( pSlotReferences slotRefs )
	{
		string researchBtnName = string.Empty;
		string instantBtnName = string.Empty;
		string speedupBtnName = string.Empty;
		switch( cMasterPrefs.Instance.TableId )
		{
			case (int)eTableType.Coin:
			{
				return;
			}
			case (int)eTableType.Jungle:
			{
				researchBtnName = "j.upgrade_btn";
				instantBtnName = "j.instant_upgrade_btn";
				speedupBtnName = "j.speedup_btn";
				break;
			}
		}
		
		UISprite btnSprite = null;
		btnSprite = slotRefs.btnResearch.GetComponentInChildren<UISprite>();
		if( btnSprite != null ){
			btnSprite.spriteName = researchBtnName;
			// MakePixelPerfect resizes the sprite to the native size of the newly named sprite.
			btnSprite.MakePixelPerfect();
		}
		btnSprite = slotRefs.btnInstant.GetComponentInChildren<UISprite>();
		if( btnSprite != null ){
			btnSprite.spriteName = instantBtnName;
			btnSprite.MakePixelPerfect();
		}
		btnSprite = slotRefs.btnSpeedUp.GetComponentInChildren<UISprite>();
		if( btnSprite != null ){
			btnSprite.spriteName = speedupBtnName;
			btnSprite.MakePixelPerfect();
		}

	}
	
	/// <summary>
	/// Same table switch as UpdateBtnTextures, applied to the fill bar's animation prefix and its
	/// cover sprite.
	/// </summary>
	private static void UpdateFillBarTextures( pSlotReferences slotRefs )
	{
		string animPrefix = string.Empty;
		string barCoverSprite = string.Empty;
		switch( cMasterPrefs.Instance.TableId )
		{
			case (int)eTableType.Coin:
			{
				return;
			}
			case (int)eTableType.Jungle:
			{
				animPrefix = "j.anim_";
				barCoverSprite = "j.upgrading_bar";
				break;
			}
		}
		
		UISpriteAnimation fillBarAnimation = slotRefs.fillBar.GetComponent<UISpriteAnimation>();
		if( fillBarAnimation != null ){
			fillBarAnimation.namePrefix = animPrefix;
		}
		
		UISprite fillBarSprite = slotRefs.fillBarCover.GetComponent<UISprite>();
		if( fillBarSprite != null ){
			fillBarSprite.spriteName = barCoverSprite;
			fillBarSprite.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Rate-limits TickSlots to at most once per second of Time.time. Calls at 3.2 and 3.9 run
	/// once, and the next run comes at 4.2 or later.
	/// </summary>
	public static void Tick()
	{
		float timestamp = Time.time;
		if( (timestamp - coinTickStamp) < 1 )
			return;
		coinTickStamp = timestamp;
		TickSlots();
	}

	/// <summary>
	/// Only the current tab's upgrades are advanced. Ids run from 1 to GetTotalCellsForTab, and
	/// slotCells is null whenever the lab is not displayed and initialized.
	/// </summary>
	private static void TickSlots()
	{
		int totalCells = GetTotalCellsForTab();
		var slotCells = GetSlotCellsForTab();
		
		for( int index = 1; index <= totalCells; index++ )
		{
			var upgradeState = cUpgradesData.GetUpgrade( currentTab, index );
			int upgradeLevel = upgradeState.upgradelevel;
			
			if( upgradeState.slotState == 1 )
			{
				// Uses local wall-clock time, so research keeps progressing while the screen is
				// closed.
				System.DateTime now = System.DateTime.Now;
				System.DateTime researchStart = upgradeState.GetResearchTime();
				System.TimeSpan elapsedTime = now.Subtract( researchStart );
				float researchPeriod = gEconomy.researchSpeedups[upgradeLevel + 1].researchTime;
				// Example: a 600-second research period started 450 seconds ago leaves 150
				// seconds.
				double timeLeft = researchPeriod - elapsedTime.TotalSeconds;
				// Maps the upgrade id to a cell index. For Special, id 4 maps to cell 2 because
				// the cell list skips id 3.
				int arrayIndex = index-1;

				if(currentTab == UpgradeType.Chip){
					UpdateNotificationInfo( index, timeLeft );
				} else if (currentTab == UpgradeType.Special){
					arrayIndex = index >= 4 ? index-2 : index-1;
				}
				
				// The cells are touched only while the lab is the active, initialized UI.
				if( cUI.activeId == cUI.UI.coinLab && uiInitialized )
				{
					pSlotReferences slotRefs = slotCells[ arrayIndex ].GetComponent<pSlotReferences>();
					UpdateResearchBar( slotRefs, elapsedTime, researchPeriod, timeLeft );
				}
				
				// Under one second is treated as done because ticks are a second apart; waiting
				// for zero could add a second. The local level is bumped so that the notification
				// reports the new level.
				if( timeLeft < 1.0 )
				{
					cUpgradesData.IncrementUpgradeLevel( currentTab, index );
					upgradeLevel++;
					cLabNotification.ShowNotification( currentTab,
						index,
						upgradeLevel,
						false, // Not started now
						false, // Not instant
						false, // Not an offer
						1, // count
						1 ); // offer type
					
					// hide bgNeon
					if( refs != null )
					{
						NGUITools.SetActive( slotCells[ arrayIndex ].GetComponent<pSlotReferences>().bgNeon, false );
					}

					// Reloads the tab so the cell shows its new level and its idle buttons.
					if( cUI.activeId == cUI.UI.coinLab && uiInitialized )
					{
						LoadSlots( currentTab );
					}
				}
			}
		}
	}

	private static List<GameObject> GetSlotCellsForTab()
	{
		if( cUI.activeId == cUI.UI.coinLab && uiInitialized && refs != null ){
			if( currentTab == UpgradeType.Chip ){
				return refs.coin_slot_set;
			} else if ( currentTab == UpgradeType.Karma ){
				return refs.karma_slot_set;
			} else {
				return refs.special_slot_set;
			}
		} else {
			return null;
		}
	}
	
	/// <summary>
	/// The highest upgrade id ticked per tab. Special's 4 includes the skipped id 3.
	/// </summary>
	private static int GetTotalCellsForTab()
	{
		if( currentTab == UpgradeType.Chip ){
			return 10;
		} else if( currentTab == UpgradeType.Karma ){
			return 10;
		} else {
			return 4;
		}
	}

	private static void UpdateNotificationInfo( int upgradeId, double timeLeft )
	{
		// Removing and then adding overwrites the previous value and avoids the duplicate-key
		// exception Add would throw.
		if( secondsLeftInUpgrade.ContainsKey( upgradeId ) )
		{
			secondsLeftInUpgrade.Remove( upgradeId );
		}
		secondsLeftInUpgrade.Add( upgradeId, timeLeft );
	}

	/// <summary>
	/// Example: 450 of 600 seconds elapsed gives a fill of 0.75, capped at 1. The timer is HH:MM:SS
	/// built from the components of timeLeft, and Hours excludes whole days.
	/// </summary>
	private static void UpdateResearchBar( pSlotReferences slotRefs, System.TimeSpan elapsedTime, float researchPeriod, double timeLeft )
	{
		System.TimeSpan time = System.TimeSpan.FromSeconds( timeLeft );

		// Update bar
		slotRefs.fillBar.GetComponent<UIFilledSprite>().fillAmount = Mathf.Min( 1.0f, (float)elapsedTime.TotalSeconds / researchPeriod );

		// Update timer
		string outputString = string.Format("{0,2:D2}", time.Hours);
		outputString += ":" + string.Format("{0,2:D2}", time.Minutes);
		outputString += ":" + string.Format("{0,2:D2}", time.Seconds);
		slotRefs.lblTime.text = outputString;
	}

	public static void HideDynamic( pSlotReferences slotRefs )
	{
		foreach( GameObject starObj in slotRefs.levelStars )
			NGUITools.SetActive( starObj, false );

		// Checks are turned off with SetActiveSelf, unlike the other widgets here.
		foreach( GameObject checkObj in slotRefs.checks )
			NGUITools.SetActiveSelf( checkObj, false );
		
		NGUITools.SetActive( slotRefs.fillBar, false );
		NGUITools.SetActive( slotRefs.fillBarCover, false );
		NGUITools.SetActive( slotRefs.btnResearch, false );
		NGUITools.SetActive( slotRefs.btnSpeedUp, false );
		NGUITools.SetActive( slotRefs.maxedOut, false );
		
		NGUITools.SetActive( slotRefs.lblTime.gameObject, false );
		NGUITools.SetActive( slotRefs.btnInstant, false );
		NGUITools.SetActive( slotRefs.lblInstantCost.gameObject, false );
		NGUITools.SetActive( slotRefs.lblSpeedUpCost.gameObject, false );
	}

	/// <summary>
	/// Returns early when the tab is unchanged unless forceTab is set. Otherwise it builds the tab
	/// and then moves the camera, consuming dragCameraOffset.
	/// </summary>
	public static void SetTab( UpgradeType id, bool forceTab = false )
	{
		if( currentTab == id && !forceTab )
			return;
		
		currentTab = id;

		if( id == UpgradeType.Chip )
		{
			SetCoinTab();
		}
		else if( id == UpgradeType.Karma )
		{
			SetKarmaTab();
		}
		else
		{
			SetSpecialsTab();
		}
		
		UpdateCameraPosition();
	}

	/// <summary>
	/// Every tab builder follows the same sequence: mark the tab, show its cells, recolour, hide
	/// the other tabs' cells, then fill the slots.
	/// </summary>
	private static void SetCoinTab()
	{
		NGUITools.SetActive( refs.tab_coins, true );
		NGUITools.SetActive( refs.tab_karma, false );
		NGUITools.SetActive( refs.tab_special, false );
		foreach( GameObject x in refs.coin_slot_set )
		{
			NGUITools.SetActive( x, true );
		}
		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots( UpgradeType.Chip );
	}

	/// <summary>
	/// Lights bgNeon on each cell whose upgrade reports ready, with 1-based ids in cell order.
	/// </summary>
	private static void UpdateCoinCellsBgNeon()
	{
		if( !IsLabSceneAndRefrencesSet() )
			return;
		
		int id = 1;
		foreach( GameObject cell in refs.coin_slot_set )
		{
			bool isActive = cUpgradesData.IsUpgradeReady( UpgradeType.Chip, id );
			NGUITools.SetActive( cell.GetComponent<pSlotReferences>().bgNeon, isActive );
			id ++;
		}
	}

	private static void SetKarmaTab()
	{
		// Karma cell ids start at 5. Cell 5 is always revealed and cells 6 to 9 depend on quest
		// cards 5 to 8. Cells from id 10 on match no case, so their lock widgets keep their
		// current state.
		int karmaCellId = 5;				// Tracks which karma cell is being handled.
		NGUITools.SetActive( refs.tab_coins, false );
		NGUITools.SetActive( refs.tab_karma, true );
		NGUITools.SetActive( refs.tab_special, false );
		foreach( GameObject x in refs.karma_slot_set )
		{
			NGUITools.SetActive( x, true );
			switch( karmaCellId )
			{
				case 5: 
				{
					// auto reveal
					UpdateLockedCellUI( x, true );
					break;
				}
				case 6: 
				{
					// dialogCardId 4 or cardId 5
					bool isRevealed = cQuestData.IsCardRevealed( 5 );
					UpdateLockedCellUI( x, isRevealed );
					break;
				}
				case 7: 
				{
					// dialogCardId 5 or cardId 6
					bool isRevealed = cQuestData.IsCardRevealed( 6 );
					UpdateLockedCellUI( x, isRevealed );
					break;
				}
				case 8: 
				{
					// dialogCardId 6 or cardId 7
					bool isRevealed = cQuestData.IsCardRevealed( 7 );
					UpdateLockedCellUI( x, isRevealed );
					break;
				}
				case 9: 
				{
					// dialogCardId 7 or cardId 8
					bool isRevealed = cQuestData.IsCardRevealed( 8 );
					UpdateLockedCellUI( x, isRevealed );
					break;
				}
			}
			karmaCellId++;
		}

		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots( UpgradeType.Karma );
	}

	/// <summary>
	/// A revealed cell shows its unlock widgets and hides the quest button; a hidden cell does the
	/// reverse.
	/// </summary>
	private static void UpdateLockedCellUI( GameObject slot, bool isRevealed )
	{
		NGUITools.SetActive( slot.GetComponent<pSlotReferences>().unlockStates, isRevealed );
		NGUITools.SetActive( slot.GetComponent<pSlotReferences>().btnQuest, !isRevealed );
	}

	private static void UpdateKarmaCellsBgNeon()
	{
		if( !IsLabSceneAndRefrencesSet() )
			return;
		
		int id = 1;
		foreach( GameObject cell in refs.karma_slot_set )
		{
			bool isActive = cUpgradesData.IsUpgradeReady( UpgradeType.Karma, id );
			NGUITools.SetActive( cell.GetComponent<pSlotReferences>().bgNeon, isActive );
			id ++;
		}		
	}

	private static bool IsLabSceneAndRefrencesSet()
	{
		// Only karma_slot_set is tested, even by the Chip and Special neon helpers.
		return cUI.activeId == cUI.UI.coinLab && refs != null && refs.karma_slot_set != null;
	}

	private static void SetSpecialsTab()
	{
		NGUITools.SetActive( refs.tab_coins, false );
		NGUITools.SetActive( refs.tab_karma, false );
		NGUITools.SetActive( refs.tab_special, true );
		foreach( GameObject x in refs.special_slot_set )
		{
			NGUITools.SetActive( x, true );
		}
		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots( UpgradeType.Special );
	}

	private static void UpdateSpecialsCellsBgNeon()
	{
		if( !IsLabSceneAndRefrencesSet() )
			return;
		
		int id = 1;
		foreach( GameObject cell in refs.special_slot_set )
		{
			// Skips id 3 so that the cells line up with the ids LoadSlots uses.
			if( id == 3 ){
				id++;
			}
			bool isActive = cUpgradesData.IsUpgradeReady( UpgradeType.Special, id );
			NGUITools.SetActive( cell.GetComponent<pSlotReferences>().bgNeon, isActive );
			id ++;
		}
	}

	/// <summary>
	/// Each tab has its own colour set; the chess texture colour is identical in all three
	/// branches.
	/// </summary>
	private static void UpdateBackground()
	{
		if( currentTab == UpgradeType.Chip )
		{
			refs.camBackground.camera.backgroundColor = new Color( 0.0f, 0.19215687f, 0.15294118f );
			refs.bgChessTexture.color = new Color( 1.0f, 1.0f, 1.0f, 0.039215688f );
			refs.bgGlowLeft.color = new Color( 0.05882353f, 0.45490196f, 0.3764706f );
			refs.back_button_bg.color = new Color( 0.050980393f, 0.2509804f, 0.20392157f, 0.83555555f );
		}
		else if( currentTab == UpgradeType.Karma)
		{
			refs.camBackground.camera.backgroundColor = new Color( 0.3529412f, 0.105882354f, 0.011764706f );
			refs.bgChessTexture.color = new Color( 1.0f, 1.0f, 1.0f, 0.039215688f );
			refs.bgGlowLeft.color = new Color( 0.6039216f, 0.1882353f, 0.03137255f );
			refs.back_button_bg.color = new Color( 0.29803923f, 0.12156863f, 0.023529412f, 0.83555555f );
		}
		else
		{
			refs.camBackground.camera.backgroundColor = new Color( 0.37254903f, 0.03529412f, 0.08235294f );
			refs.bgChessTexture.color = new Color( 1.0f, 1.0f, 1.0f, 0.039215688f );
			refs.bgGlowLeft.color = new Color( 0.6313726f, 0.14901961f, 0.21568628f );
			refs.back_button_bg.color = new Color( 0.39215687f, 0.08627451f, 0.1254902f, 0.83555555f );
		}
	}

	private static void HideOtherTabWidgets()
	{
		if( currentTab == UpgradeType.Chip )
		{
			foreach( GameObject x in refs.karma_slot_set )
				NGUITools.SetActive( x, false );
			foreach( GameObject x in refs.special_slot_set )
				NGUITools.SetActive( x, false );
		}
		else if( currentTab == UpgradeType.Karma )
		{
			foreach( GameObject x in refs.coin_slot_set )
				NGUITools.SetActive( x, false );
			foreach( GameObject x in refs.special_slot_set )
				NGUITools.SetActive( x, false );
		}
		else
		{
			foreach( GameObject x in refs.karma_slot_set )
				NGUITools.SetActive( x, false );
			foreach( GameObject x in refs.coin_slot_set )
				NGUITools.SetActive( x, false );
		}
	}
	private static void UpdateCameraPosition()
	{
		// Destroys any SpringPosition left from a drag so that it no longer pulls the camera away
		// from the position set below.
		SpringPosition currentSpring = refs.draggable_camera.GetComponent<SpringPosition>();
		if( currentSpring != null )
			UnityEngine.Object.Destroy( currentSpring );

		refs.draggable_camera.camera.transform.localPosition = new Vector3( 0.0f, cCoinLab.dragCameraOffset, 0.0f );
		// Zeroed so that later tab switches open at the top unless SetTabToOpen sets a new offset.
		cCoinLab.dragCameraOffset = 0.0f;
	}

	#region Logic

	/// <summary>
	/// upgradedId is the 1-based upgrade id on the current tab. Missing ingredients open the recipe
	/// dialog and nothing is spent. Otherwise the prizes are consumed from the Jungle table before
	/// research starts.
	/// </summary>
	public static void StartResearch(int upgradedId)
	{
		int upgradeLevel = cUpgradesData.GetUpgradeLevel(currentTab, upgradedId);
		
		mRecipe recipe = cData.GetRecipeForUpgrade(currentTab, upgradedId, upgradeLevel);
		bool checkJungleRecipe = false;
		int tableId = (int)eTableType.Jungle;
		if( !PlayerHasItems( recipe, checkJungleRecipe) )
		{
			ShowNeedRecipeDialog();
		}
		else
		{
			cPrizeData.ConsumePrizeWithRecipe( tableId, recipe );

			int arrayIndex = upgradedId-1;
			cUpgradesData.StartUpgradeResearch(currentTab, upgradedId);
			
			if( currentTab == UpgradeType.Chip ){
				NGUITools.SetActive(refs.coin_slot_set[arrayIndex].GetComponent<pSlotReferences>().bgNeon, false);
			} else if( currentTab == UpgradeType.Karma ){
				NGUITools.SetActive(refs.karma_slot_set[arrayIndex].GetComponent<pSlotReferences>().bgNeon, false);
			} else {
				// Special ids above 3 sit one cell earlier; id 4 becomes 0-based index 3 and then
				// cell 2.
				arrayIndex = arrayIndex >= 3 ? arrayIndex-1 : arrayIndex;
				NGUITools.SetActive(refs.special_slot_set[arrayIndex].GetComponent<pSlotReferences>().bgNeon, false);
			}

			LoadSlots(currentTab);	
			// Runs a timer pass at once rather than waiting up to a second for the next Tick.
			TickSlots();
			cLabNotification.ShowNotification( currentTab, upgradedId, upgradeLevel + 1, true, false, false, 1, 1 );
		}
	}

	/// <summary>
	/// True only when all three ingredients meet their counts on the Jungle table.
	/// </summary>
	public static bool PlayerHasItems( mRecipe recipe, bool checkJungleRecipe = false )
	{
		int tableId = (int)eTableType.Jungle;
		bool hasPrize1 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize1, 0 ) >= recipe.prize1Count;
		bool hasPrize2 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize2, 1 ) >= recipe.prize2Count;
		bool hasPrize3 = cPrizeData.GetCountForPrizeWithColor( tableId, recipe.prize3, 2 ) >= recipe.prize3Count;
		return hasPrize1 && hasPrize2 && hasPrize3;
	}
	
	/// <summary>
	/// Tracked elements are turned on, with scale tweens where used, and camera input is blocked
	/// until HideDialog.
	/// </summary>
	public static void ShowNeedDollarsDialog()
	{
		// Enable All 'Regular' Dialog elements
		foreach( GameObject dlgItem in refs.dlgNeedDollarsRegular ){
			Activate( dlgItem );
		}

		// Enable All 'Tweenable' Dialog elements
		foreach( GameObject dlgItem in refs.dlgNeedDollarsTweenables ){
			ActivateWithTween( dlgItem );
		}

		DisableMasks();
	}
	
	public static void ShowNeedRecipeDialog()
	{
		// Enable All 'Regular' Dialog elements
		foreach( GameObject dlgItem in refs.dlgNeedRecipeRegular ){
			Activate( dlgItem );
		}
		
		// Enable All 'Tweenable' Dialog elements
		foreach( GameObject dlgItem in refs.dlgNeedRecipeTweenables ){
			ActivateWithTween( dlgItem );
		}
		
		DisableMasks();
	}

	private static void DisableMasks(){
		// A mask of 0 means no layers, so the two cameras stop delivering input while the dialog
		// is open.
		refs.camScroller.eventReceiverMask = 0;
		refs.camBackground.eventReceiverMask = 0;
	}
	
	public static void DoSpeedUpUpgrade(int upgradeId)
	{
		DoUpgrade( true, upgradeId, currentTab );
	}
	
	public static void DoInstantUpgrade(int upgradeId)
	{
		DoUpgrade( false, upgradeId, currentTab );
	}
	
	/// <summary>
	/// Both callers pass currentTab, so upgradeType and currentTab are the same here. Only dollars
	/// are spent on this path and no prizes are consumed. A speed-up charges researchSpeedups'
	/// dollars and an instant upgrade charges instantCost, both for the next level.
	/// </summary>
	private static void DoUpgrade( bool isSpeedUp, int upgradeId, UpgradeType upgradeType )
	{
		// Decrement the dollars and increment the upgrade level
		int upgradeLevel = cUpgradesData.GetUpgradeLevel( upgradeType, upgradeId );
		if( upgradeLevel >= cUpgradesData.MaxLevel )
			return; 	// Already at the maximum level.
		
		int cost = 0;
		if( isSpeedUp )
		{
			cost = gEconomy.researchSpeedups[ upgradeLevel + 1 ].dollars;
			cAnalyticsInterface.BucksConsSpeedTry( currentTab.ToString() + upgradeId, cost );
		}
		else
		{
			cost = gEconomy.researchSpeedups[ upgradeLevel + 1 ].instantCost;
			cAnalyticsInterface.BucksConsTry( upgradeType.ToString() + upgradeId, cost );
		}
		
		// A cost equal to the balance is allowed. The "try" analytics event is sent before this
		// check, and the "success" event only after the purchase.
		if( cost > cMasterPrefs.Instance.Dollars )
		{
			ShowNeedDollarsDialog();
		}
		else
		{
			cMasterPrefs.Instance.Dollars -= cost;
			cUpgradesData.IncrementUpgradeLevel( currentTab, upgradeId );
			int upgradeNowLevel = cUpgradesData.GetUpgradeLevel( currentTab, upgradeId );
			cLabNotification.ShowNotification( currentTab,
				upgradeId,
				upgradeNowLevel,
				false,	// Not started now
				!isSpeedUp,	// Instant when not a speed-up
				false,	// Not an offer
				1,
				1 );
			LoadSlots( currentTab );
			if( isSpeedUp )
			{			
				cAnalyticsInterface.BucksConsSpeedSuccess( currentTab.ToString() + upgradeId, cost );
			}
			else
			{
				cAnalyticsInterface.BucksConsSuccess( upgradeType.ToString() + upgradeId, cost );
			}
		}
	}

	public static void DialogClosed()
	{
		HideDialog();
	}
	
	/// <summary>
	/// Turns off every element that Activate or ActivateWithTween recorded. Input is restored by
	/// setting each event mask back to its camera's culling mask.
	/// </summary>
	private static void HideDialog()
	{
		foreach( GameObject uiElement in activeDialogElements )
		{
			NGUITools.SetActive( uiElement, false );
		}
		refs.camScroller.eventReceiverMask = refs.camScroller.camera.cullingMask;
		refs.camBackground.eventReceiverMask = refs.camBackground.camera.cullingMask;
		activeDialogElements.Clear();
	}

	private static void Activate( GameObject dlgItem )
	{
		NGUITools.SetActive( dlgItem, true );
		activeDialogElements.Add( dlgItem );
	}

	/// <summary>
	/// Needs a TweenScale on dlgItem, because GetComponent returns null otherwise and the next line
	/// throws. Reset restarts the 0.2-second scale from its start.
	/// </summary>
	private static void ActivateWithTween( GameObject dlgItem )
	{
		NGUITools.SetActive( dlgItem, true );
		var dlgTween = dlgItem.GetComponent<TweenScale>();
		dlgTween.enabled = true;
		dlgTween.duration = 0.2f;
		dlgTween.Reset();
		activeDialogElements.Add( dlgItem );
	}

	/// <summary>
	/// Cases 0 to 8 describe chips and 9 to 23 describe karma powers. Each sets the text and a
	/// background scale sized to it. An unknown index only logs, and the dialog then opens with the
	/// previous text.
	/// </summary>
	public static void ShowInfoDialog( int buttonIndex )
	{
		UILabel currentLable = refs.infoText.GetComponent<UILabel>();
		GameObject bg = refs.infoDlgBg;
		switch( buttonIndex )
		{
		// Chip Upgrade Descriptions
			case 0:
				// The verbatim strings keep their line breaks and leading tabs exactly as written,
				// and the label shows them.
				currentLable.text = @"Banking a Gold Bar Chip gives
				you gold bars that are used to
unlock some quest squares. 
					Upgrading this chip increases
					the chance for getting two 
Gold Bars instead of one.";
				bg.transform.localScale = new Vector3( 450, 237, 1 );
				break;
			case 1:
				currentLable.text = @"Banking an XP Chip gives
				you bonus XP. Upgrading 
					this chip increases the amount
					of XP that you will get.";
				bg.transform.localScale = new Vector3( 420, 186, 1 );
				break;
			case 2:
				currentLable.text = @"Banking a Karma Chip gives 
you bonus karma. Upgrading
 this chip increases the amount 
of Karma that you will get.";
				bg.transform.localScale = new Vector3( 420, 186, 1 );
				break;
			case 3:
				currentLable.text = @"A Blitz Chip drops a shower 
of free coins onto the table.
 Upgrading this chip increases
 the number coins in the shower.";
				bg.transform.localScale = new Vector3( 420, 186, 1 );
				break;
			case 4:
				currentLable.text = @"A Comet Chip summons a comet 
that lands on the table and helps
 you bank coins. Upgrading this
 chip increases the number of 
comets that land.";
				bg.transform.localScale = new Vector3( 438, 199, 1 );
				break;
			case 5:
				currentLable.text = @"A Portal Chip creates a portal on 
the sides of the table and coins that
 fall off the sides will be banked instead 
of lost while the portal is on. Upgrading
 this chip increases the amount of 
time that the portal remains on.";
				bg.transform.localScale = new Vector3( 509, 237, 1 );
				break;
			case 6:
				currentLable.text = @"A Prize Chip instantly spawns prizes on 
the table. Upgrading this chip increases
 the rarity of the prize that spawns and 
if you upgrade to level 5 and above, 
you will get two prizes to spawn.";
				bg.transform.localScale = new Vector3( 509, 214, 1 );
				break;
			case 7:
				currentLable.text = @"A Buck Chip gives you Party Bucks 
that are used for instant upgrades
and to unlock some quest squares. 
Upgrading this chip increases
the chance for getting two 
Bucks instead of one.";
				bg.transform.localScale = new Vector3( 458, 204, 1 );
				break;
			case 8:
				currentLable.text = @"A Joker Chip spawns a mix of special 
chips. Upgrading this chip increases 
the chance for getting more powerful 
chips in the mix, for example Prize 
Chips instead of XP Chips.";
				bg.transform.localScale = new Vector3( 493, 203, 1 );
				break;
		// Karma Upgrade Descriptions
			case 9:
				currentLable.text = @"The Coin Shield summons shields 
onto the table that prevent coins
from falling off the sides. Upgrading
this power increases the time that the
shield stays on the table.";
				bg.transform.localScale = new Vector3( 488, 204, 1 );
				break;
			case 10:
				currentLable.text = @"The Coin Quake shakes the
table and helps you bank coins.
 Upgrading this power increases
 the duration of the quake and 
banks more coins.";
				bg.transform.localScale = new Vector3( 425, 193, 1 );
				break;
			case 11:
				currentLable.text = @"The Mega Dozer pushes the
dozer out to a greater distance.
Upgrading this power increases 
the distance that the dozer is 
pushed out.";
				bg.transform.localScale = new Vector3( 425, 193, 1 );
				break;
			case 12:
				currentLable.text = @"The Coin Cannon shoots cannon 
balls that help bank coins. Upgrading 
this power increases the number of 
cannon balls that shoot out.";
				bg.transform.localScale = new Vector3( 483, 193, 1 );
				break;
			case 13:
				currentLable.text = @"The Tornado calls forth a 
powerful swirling wind that helps
bank coins. Upgrading this power
increases the size of the tornado 
and banks more coins.";
				bg.transform.localScale = new Vector3( 436, 193, 1 );
				break;
			case 14:
				currentLable.text = @"Offline Regen decides how many 
coins are regenerated while you are 
away from the game. Upgrading this 
ability increases the amount of 
coins that you regenerate.";
				bg.transform.localScale = new Vector3( 475, 193, 1 );
				break;
			case 15:
				currentLable.text = @"Regen Max decides how many
coins you can regenerate at 
most while you are away. 
Upgrading this ability increases 
the total number of coins you 
can regenerate while away.";
				bg.transform.localScale = new Vector3( 438, 227, 1 );
				break;
			case 16:
				currentLable.text = @"Prize Luck decides how often 
prizes appear on the table. 
Upgrading this ability increases 
the chance for prizes to spawn 
on the table.";
				bg.transform.localScale = new Vector3( 426, 205, 1 );
				break;
			case 17:
				currentLable.text = @"Chips Luck decides how often 
			rare chips appear on the table. 
				Upgrading this ability increases 
				the chance for rare chips to spawn 
					on the table.";
				bg.transform.localScale = new Vector3( 461, 207.5f, 1 );
				break;
			case 18:
				currentLable.text = @"Banking an XP Chip gives
				you bonus XP.Upgrading 
					this chip increases the amount
					of XP that you will get.";
				bg.transform.localScale = new Vector3( 420, 186, 1 );
				break;
			case 19:
				currentLable.text = @"The very essence of the Jungle bends
 to your will as you summon a barrier 
that prevents items from falling off 
the sides of the table and pushes 
them back in, maximizing your rewards. 
Use the Jungle Fence to save those 
precious items while simultaneously 
pushing your earnings in safely.";
				bg.transform.localScale = new Vector3( 538, 276, 1 );
				break;
			case 20:
				currentLable.text = @"The Monkey Drum power bounces 
items on the table, causing 
them to move forward. Upgrading 
this power makes items bounce 
for longer.";
				bg.transform.localScale = new Vector3( 465, 202, 1 );
				break;
			case 21:
				currentLable.text = @"This karma magic helps push the 
dozer out to a greater distance. 
Upgrading this power increases the 
distance that the dozer extends to.";
				bg.transform.localScale = new Vector3( 491, 198, 1 );
				break;
			case 22:
				currentLable.text = @"The Pigmy Ambush launches a 
swift and powerful attack that 
helps bank items. Upgrading this 
power increases the effectiveness 
of the Pigmy assault.";
				bg.transform.localScale = new Vector3( 458, 194, 1 );
				break;
			case 23:
				currentLable.text = @"Spirit Call invokes mystical 
Jungle spirits that whoosh items 
up and forward. Upgrading this 
power increases the number of 
spirits that you can summon.";
				bg.transform.localScale = new Vector3( 434, 184, 1 );
				break;
			default:
				DebugUtility.Debug.Log( "Invalid Lab Slot (inc)" );
				break;
		}
		NGUITools.SetActive( refs.infoDialog, true );

		TweenAlpha bgAlphaTween = bg.GetComponent<TweenAlpha>();
		TweenAlpha textAlphaTween = refs.infoText.GetComponent<TweenAlpha>();
		bgAlphaTween.from = 0;
		textAlphaTween.from = 0;
		bgAlphaTween.to = 1;
		textAlphaTween.to = 1;
		bgAlphaTween.duration = 0.25f;
		textAlphaTween.duration = 0.25f;
		// Clearing the receiver and callback stops a finish callback set on earlier use from
		// firing. Both alphas then fade from 0 to 1 over 0.25 seconds.
		bgAlphaTween.eventReceiver = null;
		bgAlphaTween.callWhenFinished = string.Empty;
		bgAlphaTween.Reset();
		bgAlphaTween.Play(true);
		textAlphaTween.Reset();
		textAlphaTween.Play(true);
		
	}
	#endregion
}
