/*
 * Builds and drives one quest card screen: a grid of cells, each asking for a currency, prize, or
 * upgrade level, plus a bottom bar of balances. OnOpen must run first, because it caches the
 * reference holders, the card object and the cell list that every other method reads.
 * InitializeCells draws each cell from the card's quest data and the player's balances. A reveal
 * goes RevealCell, then WaitAndDestroyCell, then InitializeCells again. When the last cell opens,
 * RevealCard plays fireworks, fades the painting cover, and writes the unlock text and table
 * values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public static class cQuestCard {

	/// <summary>
	/// Not read by any method in this class.
	/// </summary>
	const string buyString = "BUY";
	/// <summary>
	/// Taken from the card's pQuestCardReferences in OnOpen. Its order must match the quest data's
	/// cell indices, because InitializeCells pairs each object with cell number cellCount.
	/// </summary>
	private static List<GameObject> cellsList;
	static GameObject questCard;
	/// <summary>
	/// Set in OnOpen and read by RevealCard and SetDescrption, so those must not run before a card
	/// has been opened.
	/// </summary>
	public static pQuestCardReferences refs;
	public static pQuestReferences questRefs;
	public static pQuestDialogReferences dlgRefs;
	public static pQuestCardBottomBarReferences barRefs;
	/// <summary>
	/// Number of locked cells found by the last InitializeCells pass; GetUnrevealedCellsCount
	/// returns it.
	/// </summary>
	static int remainingCellsCount;
	/// <summary>
	/// When true, RevealCell skips the deductions for cell types 1, 2 and 3. RevealCell sets it
	/// back to false after every reveal that gets past its null check.
	/// </summary>
	public static bool isCellPurchased = false;
	/// <summary>
	/// RevealCell reads both. cellRevealedId is 1-based, because RevealCell subtracts one before
	/// using it as a cell index.
	/// </summary>
	public static GameObject cellRevealedObj;
    public static int cellRevealedId;
	/// <summary>
	/// Prize sprite names for table 0, with 10 prize rows and 3 colour columns. Rows are picked
	/// with prizeId - 1 and columns with the colour value, so prizeId must be 1..10 and colour
	/// 0..2.
	/// </summary>
	private static string[,] prizeCollection = { {"prize_1_0","prize_1_1","prize_1_2"}, 
		{"prize_2_0","prize_2_1","prize_2_2"},
		{"prize_3_0","prize_3_1","prize_3_2"},
		{"prize_4_0","prize_4_1","prize_4_2"},
		{"prize_5_0","prize_5_1","prize_5_2"},
		{"prize_6_0","prize_6_1","prize_6_2"},
		{"prize_7_0","prize_7_1","prize_7_2"},
		{"prize_8_0","prize_8_1","prize_8_2"},
		{"prize_9_0","prize_9_1","prize_9_2"},
		{"prize_10_0","prize_10_1","prize_10_2"} };


	/// <summary>
	/// Same 10 by 3 layout as prizeCollection, used for table 1 and for tiers above 4.
	/// </summary>
	private static string[,] prizeCollectionJungle = { {"prize_jungle_1_0","prize_jungle_1_1","prize_jungle_1_2"}, 
		{"prize_jungle_2_0","prize_jungle_2_1","prize_jungle_2_2"},
		{"prize_jungle_3_0","prize_jungle_3_1","prize_jungle_3_2"},
		{"prize_jungle_4_0","prize_jungle_4_1","prize_jungle_4_2"},
		{"prize_jungle_5_0","prize_jungle_5_1","prize_jungle_5_2"},
		{"prize_jungle_6_0","prize_jungle_6_1","prize_jungle_6_2"},
		{"prize_jungle_7_0","prize_jungle_7_1","prize_jungle_7_2"},
		{"prize_jungle_8_0","prize_jungle_8_1","prize_jungle_8_2"},
		{"prize_jungle_9_0","prize_jungle_9_1","prize_jungle_9_2"},
		{"prize_jungle_10_0","prize_jungle_10_1","prize_jungle_10_2"} };

    /// <summary>
    /// The three chip arrays are indexed with prizeId - 1, so their lengths (10, 10 and 4) bound
    /// the prizeId a boost cell may carry.
    /// </summary>
    static string[] coinChips = new string[]{"img_icon_coin_1","img_icon_coin_2","img_icon_coin_3","img_icon_coin_4",
        "img_icon_coin_5","img_icon_coin_6","img_icon_coin_7","img_icon_coin_8","img_icon_coin_9","img_icon_coin_10"   
    
    };
    static string[] karmaChips = new string[]{"img_icon_karma_1","img_icon_karma_2","img_icon_karma_3","img_icon_karma_4",
        "tornado","img_icon_karma_6","img_icon_karma_7","img_icon_karma_8","img_icon_karma_9","img_icon_karma_10"    
    };
    static string[] specialChips = new string[] { "img_icon_special_1", "img_icon_special_2", "img_icon_special_3", "img_icon_special_4" };
    /// <summary>
    /// 0 for tiers 1 to 4 and 1 for every other tier, as set in OnOpen. It is passed to the
    /// prize-count and prize-consume calls.
    /// </summary>
    static public int cardsTableId =0; 
    /// <summary>
    /// True from the start of a reveal animation until WaitAndDestroyCell finishes. While it is
    /// set, CloseCardGoBackToQuest ignores the device back button.
    /// </summary>
    static bool cellRevealAnimPlaying = false;

	/// <summary>
	/// The order of steps matters. The references and cellsList are cached before InitializeCells,
	/// and barRefs is set before RefreshLabels. The card is parented under the quest panel before
	/// the bottom bar is parented to the card, so destroying the card in OnClose also removes the
	/// bar.
	/// </summary>
	public static void OnOpen(GameObject cardGameObject,GameObject bottomBar) {

        // Tier 3 gives 0 here; tier 7 or tier 0 gives 1.
        if(gSimulation.currentTier==1 || gSimulation.currentTier==2 || gSimulation.currentTier ==3 || gSimulation.currentTier==4)
        {
           cardsTableId =0; 
        }
        else
        {
           cardsTableId = 1;
        }
		
		questCard = cardGameObject;	
		questRefs = GameObject.Find("quest_references").GetComponent<pQuestReferences>();
		dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();

		refs = questCard.GetComponent<pQuestCardReferences>();
		cAudio.PlaySound(cAudio.Sound.islandOpen);
		bool isCardRevealed = cQuestData.IsCardRevealed(gSimulation.currentTier);
		// The painting cover stays visible until every cell of the current tier's card is
		// revealed.
		refs.paintingFader.SetActive(!isCardRevealed);
		barRefs = bottomBar.GetComponent<pQuestCardBottomBarReferences>();
		cellsList = new List<GameObject>();
		cellsList = refs.cellsList;
		// Reset here and again in InitializeCells, so the count is never left over from a card
		// opened earlier.
		remainingCellsCount=0;

		questRefs.questCardUI.SetActive(true);
		questCard.transform.parent = questRefs.questCardPanel.transform;
		questCard.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		questCard.transform.localPosition = new Vector3(0,0,0);
        
		InitializeCells();
		bottomBar.transform.parent = questCard.transform;
		bottomBar.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
		bottomBar.transform.localPosition = new Vector3(-5,-416,0);
		// show current bucks and bonus coins
		RefreshLabels();


		dlgRefs.cellRevealEffect.SetActive(false);
		SetDescrption();
        
		cQuest.refs.StartCoroutine(WaitAndDisableQuestUI());	//cant be done in this script bcoz the coroutine will not work on inactive object
	}

    /// <summary>
    /// Picks the back-button sprite and the header and footer set from the tier. Tiers 1 to 4 use
    /// the carnival set. Any other tier uses the jungle set and also moves the card up to y = 13.
    /// The button sprite is written to the second UISprite found under backBtnCard.
    /// </summary>
    private static void ShowTableHeaderFooter(GameObject card)
    {
        string btnSpriteName = string.Empty;
        if (gSimulation.currentTier == 1 || gSimulation.currentTier == 2 || gSimulation.currentTier == 3 || gSimulation.currentTier == 4)
        {
            btnSpriteName = "back_button";

            questRefs.questCardCarnivalHF.SetActive(true);
            questRefs.questCardVodoHF.SetActive(false);
            
        }
        else
        {

            btnSpriteName = "back_button_jungle";
             card.transform.localPosition = new Vector3(0, 13, 0);

            questRefs.questCardVodoHF.SetActive(true);
            questRefs.questCardCarnivalHF.SetActive(false);
        }

        questRefs.backBtnCard.GetComponentsInChildren<UISprite>()[1].spriteName = btnSpriteName;
    }


	/// <summary>
	/// Turns the four island colliders back on, destroys the card together with its child bottom
	/// bar, stops fireworks and hands the active UI id back to the quest screen.
	/// </summary>
	public static void OnClose() {
		questRefs.pigmeIsland.GetComponent<BoxCollider>().enabled = true;
		questRefs.angryMonkeyIsland.GetComponent<BoxCollider>().enabled = true;
		questRefs.fenceIsland.GetComponent<BoxCollider>().enabled = true;
		questRefs.spirtIsland.GetComponent<BoxCollider>().enabled = true;
		Object.Destroy(questCard);
		cFireworks.StopFireworks();
		questRefs.questCardUI.SetActive(false);
		cUI.activeId = cUI.UI.quest;
	}

	/// <summary>
	/// Initializes cells to their default state
	/// </summary>
	public static void InitializeCells() {
		// cellCount moves forward for every object, locked or not, so the data index stays in step
		// with cellsList.
		int cellCount = 0;
		remainingCellsCount = 0;
		foreach (GameObject cellObj in cellsList) {
			bool isLocked = cQuestData.IsCellLocked(gSimulation.currentTier, cellCount);

			// Locked cells are drawn from data; unlocked cells are switched off so the painting
			// behind them shows through.
			if (isLocked) {
				mQuestCell cell = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cellCount];
				if (cellObj == null) {
					// A null object on a locked cell ends the whole pass. Later cells keep their
					// old look, and remainingCellsCount counts only the locked cells before this
					// one.
					return;
				}
				pQuestCellReferences refs = cellObj.GetComponent<pQuestCellReferences>();
                // Default label set before the type branches. The tick and prize image are hidden
                // so that a redraw after a reveal starts from a clean state.
                refs.costLabel.text = cell.quantity.ToString();
                NGUITools.SetActiveSelf(refs.greenTick.gameObject, false);
                NGUITools.SetActiveSelf(refs.prizeImage.gameObject, false);
				if (cell.type == (int)gConstants.questCellTypes.kCTBucks) {
					NGUITools.SetActive(refs.buckImage.gameObject, true);
                    // Currency cells show "have/need" until the need is met, then "need/need" with
                    // a green tick. For example, 40 dollars against 100 shows "40/100", while 150
                    // against 100 shows "100/100" with the tick.
                    refs.costLabel.text = cMasterPrefs.Instance.Dollars.ToString() + "/" + cell.quantity.ToString();
					if (cMasterPrefs.Instance.Dollars >= cell.quantity) {
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
                        refs.costLabel.text = cell.quantity.ToString() + "/" + cell.quantity.ToString();
					}
				}
				// This starts a new if chain, separate from the bucks check above. A cell matches
				// at most one type, so at most one branch draws it.
				if (cell.type == (int)gConstants.questCellTypes.kCTCoins) {
					NGUITools.SetActive(refs.goldBarImage.gameObject, true);
                    refs.costLabel.text = cMasterPrefs.Instance.GoldBars.ToString() + "/" + cell.quantity.ToString();
					if (cMasterPrefs.Instance.GoldBars >= cell.quantity) {
                        refs.costLabel.text = cell.quantity.ToString() + "/" + cell.quantity.ToString();
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}
				} else if (cell.type == (int)gConstants.questCellTypes.kCTPrizes) {
					NGUITools.SetActiveSelf(refs.prizeImage.gameObject, true);
	                
	                // Tiers above 4 take sprites from the jungle table. For example, prizeId 3
	                // with colour 1 reads row 2, column 1.
	                if(gSimulation.currentTier > 4){
						refs.prizeImage.spriteName = prizeCollectionJungle[cell.prizeId - 1, cell.prizeColor];
					}else{
						refs.prizeImage.spriteName = prizeCollection[cell.prizeId - 1, cell.prizeColor];
					}
					refs.prizeImage.MakePixelPerfect();
                    // The prize count comes from the table chosen by cardsTableId, which OnOpen
                    // set.
                    refs.costLabel.text = cPrizeData.GetCountForPrizeWithColor(cardsTableId, cell.prizeId, cell.prizeColor) + "/" + cell.quantity;
					if (cPrizeData.HasEnoughPrize(cardsTableId, cell.prizeId, cell.prizeColor, cell.quantity)) {
                        refs.costLabel.text = cell.quantity.ToString() + "/" + cell.quantity.ToString();
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}

				} else if (cell.type == (int)gConstants.questCellTypes.kCTCoinBoosts) {
					// Boost cells hide the number label and show the needed level as stars
					// instead; the tick shows once the upgrade level reaches cell.quantity.
					NGUITools.SetActiveSelf(refs.chipImage.gameObject, true);
                    refs.chipImage.spriteName = coinChips[cell.prizeId - 1];
                    refs.chipImage.gameObject.transform.localScale = new Vector3(73, 73, 1);
                    NGUITools.SetActiveSelf(refs.costLabel.gameObject,false);
                    UpdateStars(cell.quantity, refs, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId)); 
                    if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId) >= cell.quantity) {
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}
				} else if (cell.type == (int)gConstants.questCellTypes.kCTKarmaBoosts) {
					NGUITools.SetActiveSelf(refs.chipImage.gameObject, true);
                    refs.chipImage.spriteName = karmaChips[cell.prizeId - 1];
                    refs.chipImage.gameObject.transform.localScale = new Vector3(73, 73, 1);
                    NGUITools.SetActiveSelf(refs.costLabel.gameObject, false);
                    UpdateStars(cell.quantity, refs, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId)); 
                    if (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId) >= cell.quantity) {
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}
				}
                else if (cell.type == (int)gConstants.questCellTypes.kCTSpecialBoost)
                {
                    NGUITools.SetActiveSelf(refs.chipImage.gameObject, true);
                    refs.chipImage.spriteName = specialChips[cell.prizeId - 1];
                    refs.chipImage.gameObject.transform.localScale = new Vector3(73, 73, 1);
                    NGUITools.SetActiveSelf(refs.costLabel.gameObject, false);
                    UpdateStars(cell.quantity, refs, cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId)); 
                    if (cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId) >= cell.quantity) {
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
                    }
                } else if (cell.type == (int)gConstants.questCellTypes.kCTDiamonds) {
                    NGUITools.SetActive(refs.Diamondimage.gameObject, true);
                    refs.costLabel.text = cMasterPrefs.Instance.Diamonds.ToString() + "/" + cell.quantity.ToString();
					if (cMasterPrefs.Instance.Diamonds >= cell.quantity) {
						refs.costLabel.text = cell.quantity.ToString() + "/" + cell.quantity.ToString();
                        NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}

				} else if (cell.type == (int)gConstants.questCellTypes.kCTCoinsFew) {
					NGUITools.SetActive(refs.coinImage.gameObject, true);
					refs.costLabel.text = cMasterPrefs.Instance.CoinScore.ToString() + "/" + cell.quantity.ToString();
					if (cMasterPrefs.Instance.CoinScore >= cell.quantity) {
						refs.costLabel.text = cell.quantity.ToString() + "/" + cell.quantity.ToString();
                            NGUITools.SetActiveSelf(refs.greenTick.gameObject, true);
					}
				}

				// Counted only for locked cells that got this far.
				remainingCellsCount++;
			} else {
				if (cellObj != null) {
					cellObj.SetActive(false);
				}
			}
			cellCount++;
		}

	}

    /// <summary>
    /// Hides every star group and then shows the single group at index quantity - 1, so quantity
    /// must be between 1 and StarObjects.Length. If the player's level is below the requirement,
    /// stars from index UpgradeLevel onward up to quantity - 1 in the matching star array are
    /// turned silver.
    /// </summary>
    private static void UpdateStars(int quantity, pQuestCellReferences cellRefs, int UpgradeLevel) { 
        for (int i = 0; i < cellRefs.StarObjects.Length; i++) { 
            NGUITools.SetActive(cellRefs.StarObjects[i], false);
        }
        // quantity 3 switches on StarObjects[2] only.
        NGUITools.SetActive(cellRefs.StarObjects[quantity - 1], true);
       
        if (UpgradeLevel < quantity) { 
            UISprite[] silver = null;
            
            
            // The silver array is chosen only for quantities 1 to 8; any other quantity leaves it
            // null.
            if(quantity == 1){
                
                silver = cellRefs.star1;
            }else if(quantity == 2){
                
                silver = cellRefs.star2;
            }else if(quantity == 3){
                
                silver = cellRefs.star3;
            }else if(quantity == 4){
               
                silver = cellRefs.star4;
            }else if(quantity == 5){
                
                silver = cellRefs.star5;
            }else if(quantity == 6){
               
                silver = cellRefs.star6;
            }else if(quantity == 7){
                
                silver = cellRefs.star7;
            }else if(quantity == 8){
                
                silver = cellRefs.star8;
            }
            
            // Example: quantity 3 and level 1 runs i = 0..1 and silvers stars 1 and 2, leaving
            // star 0 as it was. Level 0 starts at i = -1 and silvers stars 0, 1 and 2.
            for (int i = UpgradeLevel - 1; i < quantity - 1; i++) {
                silver[i + 1].spriteName = "silver_star_big";
            }
        }
    }

    /// <summary>
    /// Table 0 uses prizeCollection and any other table id uses the jungle array. prizeId is
    /// 1-based, so prizeId 1 with colour 2 gives row 0, column 2.
    /// </summary>
    public static string GetPrizeSpriteName( int tableId , int prizeId, int colorId)
    {
        if (tableId == 0)
        {
            return prizeCollection[prizeId - 1, colorId];
        }
        else 
        {
            return prizeCollectionJungle[prizeId - 1, colorId];
        }
    }

	/// <summary>
	/// Needs barRefs from OnOpen. RevealCell calls it after each reveal to show the spent balances.
	/// </summary>
	public static void RefreshLabels() {
		barRefs.currentPartyBucks.text = cMasterPrefs.Instance.Dollars.ToString();
		barRefs.currentBonusCoins.text = cMasterPrefs.Instance.GoldBars.ToString();
	}


	/// <summary>
	/// After 0.3 seconds, the quest UI is shown only when the card UI is not active, so the two
	/// never show together once the wait ends.
	/// </summary>
	public static IEnumerator WaitAndDisableQuestUI() {
		yield return new WaitForSeconds(0.3f);
        NGUITools.SetActive(questRefs.questUI, !questRefs.questCardUI.activeSelf);
	}

	public static int GetUnrevealedCellsCount() {
		return remainingCellsCount;
	}

	/// <summary>
	/// The cell is unlocked in quest data first. If cellRevealedObj is null, the method returns
	/// with the cell unlocked but nothing charged, animated or checked. The parameter hides the
	/// static cardsTableId, and the prize deduction uses the parameter.
	/// </summary>
	public static void RevealCell(int cardsTableId) {
		cQuestData.UnlockCell(gSimulation.currentTier, cellRevealedId - 1);
		if(cellRevealedObj == null) {
			return;
		}
		pQuestCellReferences refs = cellRevealedObj.GetComponent<pQuestCellReferences>();
		mQuestCell cell = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cellRevealedId - 1];

		cAnalyticsInterface.QuestCellunlocked(cellRevealedId);

		// init particle animation 
		GameObject startObj = new GameObject();
		startObj.transform.parent = cellRevealedObj.transform.parent;
		startObj.transform.localPosition = cellRevealedObj.transform.localPosition;
		startObj.transform.localScale = cellRevealedObj.transform.localScale;
		startObj.transform.localRotation = cellRevealedObj.transform.localRotation;
		GameObject endObj = new GameObject();
		endObj.transform.parent = cellRevealedObj.transform.parent;
		TweenTransform transformAnim = cellRevealedObj.AddComponent<TweenTransform>();
		endObj.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		endObj.transform.localPosition = cellRevealedObj.transform.localPosition;
		endObj.transform.localRotation = Quaternion.Euler(180.0f, 180.0f, 0.0f);
		transformAnim.from = startObj.transform;
		transformAnim.to = endObj.transform;
		transformAnim.duration = 1f;
		// The tween loops once a second, and WaitAndDestroyCell removes the cell after one second.
		transformAnim.style = UITweener.Style.Loop;
		transformAnim.Play(true);
		cellRevealAnimPlaying = true;
		dlgRefs.cellRevealEffect.transform.localPosition = cellRevealedObj.transform.localPosition;
		dlgRefs.cellRevealEffect.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		dlgRefs.cellRevealEffect.SetActive(true);
		// Run on cQuest.refs because this static class has no MonoBehaviour to host a coroutine.
		cQuest.refs.StartCoroutine(WaitAndDestroyCell(cellRevealedObj));

		// Types 1 to 3 are charged only when isCellPurchased is false. Type 7 is always charged.
		// Types 4 to 6 look up the upgrade level and recipe here but change no balances.
		if (cell.type == 1 && !isCellPurchased) {
			cMasterPrefs.Instance.GoldBars -= cell.quantity;
		} else if (cell.type == 2 && !isCellPurchased) {
			cMasterPrefs.Instance.Dollars -= cell.quantity;
		} else if (cell.type == 3 && !isCellPurchased) {
            cPrizeData.ConsumePrizeWithAmount(cardsTableId, cell.prizeId, cell.prizeColor, cell.quantity);
		} else if (cell.type == 4) {
			int prizeCount = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId);
			int prizeIndex = cell.prizeId;
			mRecipe recipe = cData.GetRecipeForCoinUpgrade(prizeIndex, prizeCount);
			int unlockOrder = 1;
			if(cell.quantity == 3){
			    unlockOrder = 3;
			}
		} else if (cell.type == 5) {
			DebugUtility.Debug.Log("karma upgrade cell revealed......");
			int prizeCount = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId);
			mRecipe recipe = cData.GetRecipeForKarmaUpgrade(cell.prizeId, (prizeCount));
			int unlockOrder = 1;
			if(cell.quantity == 3){
			    unlockOrder = 3;
			}
		} else if (cell.type == 6) {
            DebugUtility.Debug.Log("Special upgrade cell revealed......");
            int prizeCount = cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId);
            int prizeIndex = cell.prizeId;
            mRecipe recipe = cData.GetRecipeForSpecialUpgrade(prizeIndex, prizeCount);
            int unlockOrder = 1;
            if (cell.quantity == 3)
            {
                unlockOrder = 3;
            }
		} else if (cell.type == 7) {
            cMasterPrefs.Instance.Diamonds -= cell.quantity;
		}
		RefreshLabels();
		cLeaderboards.ValidateQuestCellsAchievement();

		// Read again after UnlockCell, so the cell just opened counts towards completing the card.
		bool isCardRevealed = cQuestData.IsCardRevealed(gSimulation.currentTier);

		if (isCardRevealed) {
			cAnalyticsInterface.QuestCardCompleted();
			cLeaderboards.ValidateQuestCardsAchievement();
            RevealCard();
		}
	    cAudio.PlaySound(cAudio.Sound.cellReveal);
        // Cleared here so a purchased reveal does not waive the cost of the next one.
        isCellPurchased = false;
        // Only prize cells change prize counts, so only they rebuild the needed-prize pool.
        if (cell.type == 3)
        {
             UpdatePrizesPool();
        }
	}
    /// <summary>
    /// Tiers above 4 use pool table 1 and all others use table 0, so tier 0 maps to 0 here while
    /// OnOpen maps it to 1.
    /// </summary>
    private static void UpdatePrizesPool(){
        int TableId = 0;
        if (gSimulation.currentTier > 4)
        {
            TableId = 1;
        }
        cPool.InitializeNeededPool(TableId);
    }
	/// <summary>
	/// Waits out the one-second reveal tween, then destroys the cell and redraws the rest. That
	/// redraw updates ticks and counts to the new balances and switches off the unlocked cell if it
	/// still exists. The camera's event mask is then set to the UIQuest layer bit; if that layer
	/// were 8, the mask would be 256.
	/// </summary>
	public static IEnumerator WaitAndDestroyCell(GameObject cell) {
		yield return new WaitForSeconds(1f);
		if (cell != null) {
			Object.Destroy(cell);
		}
		InitializeCells();
		dlgRefs.cellRevealEffect.SetActive(false);
		cellRevealAnimPlaying = false;
		cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
	}

	/// <summary>
	/// Only the device back button is blocked during a reveal animation; a call with false always
	/// closes. The quest UI is shown before OnClose destroys the card, and cQuest.OnOpen runs last.
	/// </summary>
	public static void CloseCardGoBackToQuest(bool isDeviceBackBtnEvnt) {
		if (isDeviceBackBtnEvnt && cellRevealAnimPlaying) {
			return;
		}
        NGUITools.SetActive(questRefs.questUI, true);
		questRefs.questCardUI.SetActive(false);
		OnClose();
		cQuest.OnOpen();
	}

	/// <summary>
	/// Keys the puchase scuccess callback.
	/// </summary>
	public static void KeyPuchaseScuccessCallback() {
		DebugUtility.Debug.Log("purchase successful...........");
        RevealCell(cardsTableId);
	}
	/// <summary>
	/// Reveal card on completing 12 cells
	/// </summary>
	public static void RevealCard() {
		// The start point equals the last path point, so each 5-second linear loop closes on
		// itself.
		questRefs.miniFireWorks.transform.localPosition = new Vector3(-0.38f,-0.37f,0.0f);
		
		Hashtable miniFireWorksParams = new Hashtable();
		
		// Eight points around a rectangle from x -0.38 to 0.37 and y -0.37 to 0.57; iTween moves
		// the mini fireworks along them.
		Vector3[] miniFireworkPath = new Vector3[8];
		miniFireworkPath[0] = new Vector3(-0.38f, 0.00f, 0f);
		miniFireworkPath[1] = new Vector3(-0.38f, 0.57f, 0f);
		miniFireworkPath[2] = new Vector3(0.0f, 0.57f, 0f);
		miniFireworkPath[3] = new Vector3(0.37f, 0.57f, 0f);
		miniFireworkPath[4] = new Vector3(0.37f, 0.0f, 0f);
		miniFireworkPath[5] = new Vector3(0.37f, -0.37f, 0f);
		miniFireworkPath[6] = new Vector3(0.0f, -0.37f, 0f);
		miniFireworkPath[7] = new Vector3(-0.38f, -0.37f, 0f);
	
		// fire works config
		miniFireWorksParams.Add("time",5f);
		miniFireWorksParams.Add("easetype",iTween.EaseType.linear);// with ease of linear a different update method is used.
		miniFireWorksParams.Add("looptype",iTween.LoopType.loop);
		NGUITools.SetActive(questRefs.miniFireWorks,true);
		miniFireWorksParams.Add("path",miniFireworkPath);
		

		iTween.MoveTo(questRefs.miniFireWorks,miniFireWorksParams);
		cFireworks.isQuestFireWork = true;
		cFireworks.StartFireworks();

		// Any TweenAlpha already on the cover is switched to play once so it stops looping. A new
		// one then fades the cover from 0.8 to 0 over 2 seconds.
		TweenAlpha ta = refs.paintingFader.GetComponent<TweenAlpha>();
		if (ta != null) {
			ta.style = UITweener.Style.Once;
		}
		ta = refs.paintingFader.gameObject.AddComponent<TweenAlpha>();
		ta.to = 0f;
		ta.from = 0.8f;
		ta.duration = 2.0f;
		ta.Play(true);
		SetDescrption();
		SetKarmaType();
		cLeaderboards.ValidateQuestCardsAchievement();
		cAudio.PlaySound(cAudio.Sound.questUnlock);
		// The mini fireworks are hidden after 11.5 seconds, a little over two 5-second laps.
		cQuest.refs.StartCoroutine(WaitAndDisableMinifireworks());
		cQuest.RefreshForUnlockedCastles();
        UpdatePrizesPool();
        // Completing the shield tier's card also shows the jungle table unlock dialog and fills
        // the pool for table 1.
        if (gSimulation.currentTier == gSimulation.shieldTier)
        {
            cQuest.ShowJungleTableUnlockDlg();
            cPool.InitializeNeededPool(1);
        }
	}
	
	public static IEnumerator WaitAndDisableMinifireworks(){
		yield return new WaitForSeconds(11.5f);
		
        NGUITools.SetActive(questRefs.miniFireWorks,false);
	}
	/// <summary>
	/// Sets the description once a card is completed
	/// </summary>
	static void SetDescrption() {
		if (gSimulation.currentTier == gSimulation.cannonTier) {
			if (cQuestData.IsCardRevealed(gSimulation.currentTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "The Coin Cannon will now shoot\n coins out after cannon balls.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Arr, what be a little cannon fire\nwithout some booty?!";
			}	
		} else if (gSimulation.currentTier == gSimulation.shieldTier) {
			if (cQuestData.IsCardRevealed(gSimulation.currentTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "The dozer will move faster now\nwhen the Coin Shield is activated.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Safety goes hand-in-hand\nwith the need for speed.";
			}	
		} else if (gSimulation.currentTier == gSimulation.dozerTier) {
			if (cQuestData.IsCardRevealed(gSimulation.currentTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "The Mega Dozer now creates\n portals on the sides of the table.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Now you're thinking with\n portals!";
			}
		} else if (gSimulation.currentTier == gSimulation.tornadoTier) {
			if (cQuestData.IsCardRevealed(gSimulation.currentTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "You've unlocked the Coin Tornado.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Say goodbye to Kansas, Dorothy!";
			}		
		} else if (gSimulation.currentTier == gSimulation.pigmyTier) {
			if (cQuestData.IsCardRevealed(gSimulation.pigmyTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
                refs.congratsText.text = "Your Pigmies will now shoot\n umbrellas.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "The jungle warriors are\n masters of guerilla attacks!";
			}			
		} else if (gSimulation.currentTier == gSimulation.angryMonkeyTier) {
			if (cQuestData.IsCardRevealed(gSimulation.angryMonkeyTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "The Jungle Dozer will push out\nfurther and help you drop \ngoodies off the table.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Who is the real king of the\n jungle?";
			}	
		} else if (gSimulation.currentTier == gSimulation.fenceTier) {
			if (cQuestData.IsCardRevealed(gSimulation.fenceTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "Jungle Fence will save your coins\nfrom falling off the sides.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "If only Jurassic Park had more of\n these!";
			}	
		} else if (gSimulation.currentTier == gSimulation.spirtTier) {
			if (cQuestData.IsCardRevealed(gSimulation.spirtTier)) {
				refs.congratsDescription.SetActive(true);
				refs.hintDescription.SetActive(false);
				refs.congratsTitle.text = "Congratulations!";
				refs.congratsText.text = "You can now summon Jungle\n Spirits to whoosh your coins off\n the table.";
			} else {
				refs.congratsDescription.SetActive(false);
				refs.hintDescription.SetActive(true);
				refs.hintText.text = "Prepare to have your coins be\n spirited away!";
			}	
		}
	}

	/// <summary>
	/// Chooses a value for SetKarmaTypeForTable from the table and tier. On the ocean table the
	/// default is 4, and the shield, cannon, dozer and tornado tiers give 1, 4, 3 and 5; the result
	/// goes to table 0. On the jungle table the default is 6, and the fence, pigmy, monkey and
	/// spirit tiers give 9, 7, 8 and 10; the result goes to table 1. Any other table sets nothing.
	/// </summary>
	private static void SetKarmaType() {
		int karmaforTable = 0;
		if (cTable.IsOceanTable()) {
			karmaforTable = 4;
			if (gSimulation.currentTier == gSimulation.shieldTier) {
				karmaforTable = 1;
			} else if (gSimulation.currentTier == gSimulation.cannonTier) {
				karmaforTable = 4;
			} else if (gSimulation.currentTier == gSimulation.dozerTier) {
				karmaforTable = 3;
			} else if (gSimulation.currentTier == gSimulation.tornadoTier) {
				karmaforTable = 5;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable(0, karmaforTable);
		}else if(cTable.IsJungleTable()){
			karmaforTable = 6;
			if (gSimulation.currentTier == gSimulation.fenceTier) {
				karmaforTable = 9;
			} else if (gSimulation.currentTier == gSimulation.pigmyTier) {
				karmaforTable = 7;
			} else if (gSimulation.currentTier == gSimulation.angryMonkeyTier) {
				karmaforTable = 8;
			} else if (gSimulation.currentTier == gSimulation.spirtTier) {
				karmaforTable = 10;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable(1, karmaforTable);
		}
	}
	/// <summary>
	/// Scans cell indices 0 to 11 of the current tier's card straight from quest data, without
	/// cellsList, and returns true as soon as a locked cell asks for bucks.
	/// </summary>
	public static bool BucksRequired() {
		for (int i = 0; i < 12; i++) {
			bool isLocked = cQuestData.IsCellLocked(gSimulation.currentTier, i);
			if (isLocked) {
				mQuestCell cell = gEconomy.questCardsList[gSimulation.currentTier].cellsList[i];
				if(cell.type == (int)gConstants.questCellTypes.kCTBucks) return true;
			}
		}
		return false;
	}
}
