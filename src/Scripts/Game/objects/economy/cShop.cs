/*
 * Runs the in-game shop for in-app purchases. Initialize picks the store backend for the current
 * platform and attaches the purchase handlers. OnOpen binds the shop screen's references and lays
 * out sale flags, bundle offers, prices and scrolling, and the Buy methods hand a product id and
 * display price to Purchase. When the store reports success, PurchaseComplete maps the product id
 * to currency grants through the Add helpers or bundle handlers, saves preferences, reports to the
 * server and analytics, and rebuilds the bundle offer. State lives in static fields: refs is set
 * by OnOpen and cleared by OnClose, currentPid and currentItemPrice carry the pending purchase to
 * the result handlers, and bundleItems holds the offer from GetBundleType.
 */
using System;
using UnityEngine;
using Debug = DebugUtility.Debug;

public static class cShop {
    
    /// <summary>
    /// Product id of the purchase most recently started by Purchase; the failure and cancel
    /// handlers report this id to analytics rather than one taken from the store result.
    /// </summary>
    private static string currentPid = string.Empty;
    /// <summary>
    /// Display price passed to Purchase; PurchaseComplete sends it to analytics together with the
    /// granted amount, and it is not what the store is asked to charge.
    /// </summary>
    public static float currentItemPrice = 0;
    /// <summary>
    /// Scene references for the open shop screen, found by OnOpen and set to null by OnClose;
    /// RefreshLabels, SnapCameraToTab and PurchaseCompletIBundle check it for null, while most
    /// other UI methods assume it is set.
    /// </summary>
    public static pUIShopReferences refs = null;
    /// <summary>
    /// When true at OnOpen, the shop opens on the free shop view instead of the paid tabs;
    /// Initialize and OnClose reset it to false.
    /// </summary>
    public static bool isFreeShopRedirect = false;
    /// <summary>
    /// True while the free shop view is showing; set by ShowFreeShopUI and OnOpen, cleared by
    /// HideFreeShopUI, OnOpen and OnClose.
    /// </summary>
    public static bool isFreeShopOpen = false;
    
    /// <summary>
    /// Balance thresholds read by GetBundleType as [pass, item]. Row 0 is checked in the first pass
    /// and row 1 in the second, and the columns follow the order potions, bucks, spin tokens, gold
    /// bars. A balance at or below its threshold makes that item a bundle candidate; for example,
    /// 50 bucks fails row 0 (at most 10) but passes row 1 (at most 100).
    /// </summary>
    public static int[,] itemsCheckValueLst = { { 0, 10, 0, 30}, { 5, 100, 5, 200 } };
    /// <summary>
    /// Quantity offered per item, in the same column order as the thresholds: a potion slot offers
    /// 3, bucks 15, spin tokens 8 and gold bars 30.
    /// </summary>
    public static int[] itemsValueLst = { 3, 15, 8, 30 };
    /// <summary>
    /// Whether a bundle strip is showing; AdjustScrollAndPrices reads it to choose the scroll
    /// bounds, and on the free shop path of OnOpen it keeps its previous value.
    /// </summary>
    public static bool isBundleEnabled = false;
    /// <summary>
    /// The two-item offer computed by GetBundleType; SetBundlesData shows it, and BuyIBundle copies
    /// it into the buy queue.
    /// </summary>
    public static mBundleItems[] bundleItems = null;
    
    /// <summary>
    /// Tab to scroll to when the shop opens; SetCameraSnap sets it and SnapCameraToTab resets it to
    /// none after a successful snap.
    /// </summary>
    private static ShopCameraSnapTabs shopCameraSnap = ShopCameraSnapTabs.none;
    
    /// <summary>
    /// Quantity picked by GetItemNamesFromUI and read right after that call by
    /// PurchaseCompletIBundle, so the two calls have to stay paired.
    /// </summary>
    private static int quantityFromUI = 0;
    /// <summary>
    /// Product ids passed to the iOS and Amazon initializers, while the Google initializer receives
    /// a key instead. The Buy methods pick the d20 id of a pack when isSale is true, and
    /// PurchaseComplete grants the same quantity for the d0 and d20 ids of one pack.
    /// </summary>
    public static string[] productIds = {
                                        #region google
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v50",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v300",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v650",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v1500",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v4000",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v50",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v300",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v650",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v1500",
											"com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v4000",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v1000",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v30",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v150",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v1000",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v30",
											"com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v150",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v200",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v15",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v33",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v200",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v15",
											"com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v33",
											"com.dorrovex.jungle.dozer.coin.story.google.bronzekey_d0_v1",
											"com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v1",
											"com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v6",
											"com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v6",
											"com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v20",
											"com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v20",
											"com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v200",
											"com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v1000",
											"com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v1000",
											"com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v6000",
											"com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v6000",
											"com.dorrovex.jungle.dozer.coin.story.google.ibundle",
											"com.dorrovex.jungle.dozer.coin.story.google.ebundle",
											"com.dorrovex.jungle.dozer.coin.story.google.bbundle"
                                        #endregion
                                        };

    /// <summary>
    /// It will be called only ones, when the very first time, store isn't been opened.
    /// </summary>
    public static void Initialize()
    {
        
        // The backend is chosen by gSimulation.platform; on a platform not listed here no store is
        // initialized, but the listeners below are still attached.
        if (gSimulation.platform == gSimulation.Platform.iOS) {
	    	MSShopManager.InitializeIOS(productIds);
        } else if (gSimulation.platform == gSimulation.Platform.Google) {
	        MSShopManager.InitializeGoogle(gSimulation.googleKey);
        } else if (gSimulation.platform == gSimulation.Platform.Amazon) {
	        MSShopManager.InitializeAmazon(productIds);
        } else if (gSimulation.platform == gSimulation.Platform.WP8) {
	        MSShopManager.InitializeWP8();
        }
        
	    // The handlers are added with +=, so calling Initialize a second time would attach each
	    // one again and it would run twice per event.
	    MSShopManager.networkUnavailableListeners += NetworkUnavailable;
        MSShopManager.purchasesDisabledListeners += PurchasesDisabled;
        MSShopManager.purchaseSuccessListeners += PurchaseComplete;
        MSShopManager.purchaseFailedListeners += PurchaseFailed;
        MSShopManager.purchaseCanceledListeners += PurchaseCanceled;
        isFreeShopRedirect = false;
    }
    
    /// <summary>
    /// Takes the shop's root object. The order of the steps matters: every later step reads refs,
    /// and SetSale has to run before UpdateTabsUI so that the sale flags it sets show up in the
    /// price labels and banners.
    /// </summary>
    public static void OnOpen(GameObject activeKit)
    {
        // Needs a child named UIShopReferences carrying a pUIShopReferences component on
        // activeKit; the lookup does not walk deeper than direct children.
        refs = activeKit.transform.FindChild("UIShopReferences").GetComponent<pUIShopReferences>();

        UpdateTabTitlesTextures();
        RefreshLabels();
        Resources.UnloadUnusedAssets();
        cLoadingView.Hide();
        cAnalyticsInterface.BankOpen();
		
		// On the free shop path SetBundlesData is not called, so AdjustScrollAndPrices below lays
		// out with whatever isBundleEnabled held from the last computation.
		if (isFreeShopRedirect) {
            ShowFreeShopUI();
			isFreeShopOpen = true;
	    } else {			
            SetBundlesData();
			isFreeShopOpen = false;
	    }
        
        AdjustScrollAndPrices();
        
        // Snaps only when a tab was requested through SetCameraSnap before the shop opened.
        if (shopCameraSnap != ShopCameraSnapTabs.none) {
            SnapCameraToTab();
        }
				
        SetSale();
        UpdateTabsUI();
    }
    
    /// <summary>
    /// Marks tabs as on sale only on Saturday or Sunday by local time; on weekdays it changes
    /// nothing, and it sets no flag back to false. Players whose paid-user flag is not yet set get
    /// the second half of each tab array marked, and players who have paid get the first half.
    /// </summary>
    public static void SetSale()
    {
        if (IsWeekend) {
            if (!cMasterPrefs.Instance.PaidUserEventSent) {
                // Length/2 is integer division: with 4 coin tabs the loop marks indices 2 and 3,
                // and with 5 tabs it starts at 2 and marks indices 2 to 4.
                for (int tabCount = refs.coinsTabs.Length/2; tabCount < refs.coinsTabs.Length; tabCount++) {
                    // Both the tab's own flag, which UpdateTabsUI reads for price and banner, and
                    // its buy button's flag are set.
                    refs.coinsTabs[tabCount]. isSaleEnabled = true;
                    refs.coinsTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = refs.bucksTabs.Length/2; tabCount < refs.bucksTabs.Length; tabCount++) {
                    refs.bucksTabs[tabCount]. isSaleEnabled = true;
                    refs.bucksTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = refs.potionsTabs.Length/2; tabCount < refs.potionsTabs.Length; tabCount++) {
                    refs.potionsTabs[tabCount]. isSaleEnabled = true;
                    refs.potionsTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = refs.TokensTabs.Length/2; tabCount < refs.TokensTabs.Length; tabCount++) {
                    refs.TokensTabs[tabCount]. isSaleEnabled = true;
                    refs.TokensTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = refs.goldBarsTabs.Length/2; tabCount < refs.goldBarsTabs.Length; tabCount++) {
                    refs.goldBarsTabs[tabCount]. isSaleEnabled = true;
                    refs.goldBarsTabs[tabCount].buyBtnValues.isSale = true;
                }
            } else {
                // Length/2 is divided as integers before CeilToInt sees it, so with 5 tabs the
                // bound is 2 and this loop, using <, marks indices 0 and 1.
                for (int tabCount = 0; tabCount < Mathf.CeilToInt(refs.coinsTabs.Length/2); tabCount++) {
                    refs.coinsTabs[tabCount]. isSaleEnabled = true;
                    refs.coinsTabs[tabCount].buyBtnValues.isSale = true;
                }
                // This loop and the token and gold bar loops use <=, so with 4 tabs they mark
                // indices 0, 1 and 2, one more than the coins and potions loops.
                for (int tabCount = 0; tabCount <= Mathf.CeilToInt(refs.bucksTabs.Length/2); tabCount++) {
                    refs.bucksTabs[tabCount]. isSaleEnabled = true;
                    refs.bucksTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = 0; tabCount < Mathf.CeilToInt(refs.potionsTabs.Length/2); tabCount++) {
                    refs.potionsTabs[tabCount]. isSaleEnabled = true;
                    refs.potionsTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = 0; tabCount <=  Mathf.CeilToInt(refs.TokensTabs.Length/2); tabCount++) {
                    refs.TokensTabs[tabCount]. isSaleEnabled = true;
                    refs.TokensTabs[tabCount].buyBtnValues.isSale = true;
                }
                for (int tabCount = 0; tabCount <= Mathf.CeilToInt(refs.goldBarsTabs.Length/2); tabCount++) {
                    refs.goldBarsTabs[tabCount]. isSaleEnabled = true;
                    refs.goldBarsTabs[tabCount].buyBtnValues.isSale = true;
                }
            }
        }
    }

    /// <summary>
    /// The request takes effect at the next OnOpen, or on a direct SnapCameraToTab call while the
    /// shop is open.
    /// </summary>
    public static void SetCameraSnap(ShopCameraSnapTabs snap_) {
        shopCameraSnap = snap_;
    }

    public static void SnapCameraToTab() {
        // Does nothing unless the shop is the active screen and its references exist; an early
        // return here leaves the request pending for a later call.
        if (cUI.activeId != cUI.UI.shop || refs == null || refs.tabTitles == null || refs.dragComp == null) return;

        // The enum value indexes tabTitles directly; a value outside the array's bounds returns
        // here without clearing the request.
        int snapIndex = (int)shopCameraSnap;
        if (snapIndex < 0 || snapIndex >= refs.tabTitles.Length) return;

        Vector3 currPos = refs.dragComp.gameObject.transform.position;
        
        // The target y is the tab title's world y shifted 0.6 units down, while x and z keep the
        // drag object's current values.
        float offsetY = -0.6f;
        
        float newY = refs.tabTitles[snapIndex].transform.position.y + offsetY;
        
        Vector3 snapToVec = new Vector3(currPos.x, newY, currPos.z);

        // Springs the drag object toward the target with strength 2 in world space;
        // ignoreTimeScale lets it move even when the time scale is zero.
        SpringPosition sp = SpringPosition.Begin(refs.dragComp.gameObject, snapToVec, 2f);
        sp.ignoreTimeScale = true;
        sp.worldSpace = true;

        // Cleared so that a later open does not snap again unless a new tab is requested.
        shopCameraSnap = ShopCameraSnapTabs.none;
    }
    
	/// <summary>
	/// Make tabs look pretty
	/// </summary>
    private static void UpdateTabsUI() {
        // For every category the sale price is 20 percent off: 4.99 becomes 4.99 - 4.99/100*20 =
        // 3.992, shown as $3.99. The extra percentage compares the pack quantity with a base rate
        // per whole dollar of the rounded-up price; coins use 50 per dollar.
        for (int i = 0; i < refs.coinsTabs.Length; i++) {
            float price = refs.coinsTabs[i].price;
            // The cut-price marker is hidden first and shown again only for tabs on sale, so a
            // redraw clears a marker left by an earlier state.
            NGUITools.SetActive(refs.coinsTabs[i].cutPrice, false);

            if (refs.coinsTabs[i].isSaleEnabled) {
                price = price-price/100*20;
                NGUITools.SetActive(refs.coinsTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.coinsTabs[i].saleBanner, refs.coinsTabs[i].isSaleEnabled);
            
            refs.coinsTabs[i].priceLbl.text = "$" + System.Math.Round(price, 2);

            // Example: a coin tab priced 4.99 with quantity 300 gives buyPrice 50 × 5 = 250 and
            // (300 - 250) / 250 × 100 = 20, shown as "20% Extra"; on sale, 3.992 rounds up to 4,
            // giving buyPrice 200 and 50% extra.
            int buyPrice = 50 * (int)Mathf.Ceil(price);
            // A price of 0 makes buyPrice 0, and the float division then yields infinity or NaN
            // before the int cast.
            float percentageExtra = ((float)(refs.coinsTabs[i].Qunatity - buyPrice) / (float)buyPrice) * 100f;

            // The int cast truncates toward zero, so 66.67 is shown as 66.
            refs.coinsTabs[i].percentageExtraLabel.text = ((int)percentageExtra).ToString() + "% Extra";
        }

        for (int i = 0; i < refs.bucksTabs.Length; i++) {
            float price = refs.bucksTabs[i].price;
            NGUITools.SetActive(refs.bucksTabs[i].cutPrice, false);

            if (refs.bucksTabs[i].isSaleEnabled) {
                price = price-price/100*20;
                NGUITools.SetActive(refs.bucksTabs[i].cutPrice, true);
            }

            NGUITools.SetActive(refs.bucksTabs[i].saleBanner, refs.bucksTabs[i].isSaleEnabled);
            
            refs.bucksTabs[i].priceLbl.text = "$" + System.Math.Round(price, 2);

            // Bucks use 5 per dollar: 30 bucks at 4.99 gives buyPrice 25 and (30 - 25) / 25 = 20%
            // extra.
            int buyPrice = 5 * (int)Mathf.Ceil(price);
            float percentageExtra = ((float)(refs.bucksTabs[i].Qunatity - buyPrice) / (float)buyPrice) * 100f;

            refs.bucksTabs[i].percentageExtraLabel.text = ((int)percentageExtra).ToString() + "% Extra";
        }

        for (int i = 0; i < refs.TokensTabs.Length; i++) {
            float price = refs.TokensTabs[i].price;
            NGUITools.SetActive(refs.TokensTabs[i].cutPrice, false);

            if (refs.TokensTabs[i].isSaleEnabled) {
                price = price-price/100*20;
                NGUITools.SetActive(refs.TokensTabs[i].cutPrice, true);
            }
            NGUITools.SetActive(refs.TokensTabs[i].saleBanner, refs.TokensTabs[i].isSaleEnabled);
            
            
            refs.TokensTabs[i].priceLbl.text = "$" + System.Math.Round(price, 2);

            // Tokens use 3 per dollar: 15 tokens at 4.99 gives buyPrice 15 and 0% extra.
            int buyPrice = 3 * (int)Mathf.Ceil(price);
            float percentageExtra = ((float)(refs.TokensTabs[i].Qunatity - buyPrice) / (float)buyPrice) * 100f;

            refs.TokensTabs[i].percentageExtraLabel.text = ((int)percentageExtra).ToString() + "% Extra";
        }

        for (int i = 0; i < refs.potionsTabs.Length; i++) {
            float price = refs.potionsTabs[i].price;
            NGUITools.SetActive(refs.potionsTabs[i].cutPrice, false);

            if (refs.potionsTabs[i].isSaleEnabled) {
                price = price-price/100*20;
                NGUITools.SetActive(refs.potionsTabs[i].cutPrice, true);
            }
            NGUITools.SetActive(refs.potionsTabs[i].saleBanner, refs.potionsTabs[i].isSaleEnabled);
            
            
            refs.potionsTabs[i].priceLbl.text = "$" + System.Math.Round(price, 2);

            // Potions use 1 per dollar: 6 potions at 4.99 gives buyPrice 5 and 20% extra.
            int buyPrice = 1 * (int)Mathf.Ceil(price);
            float percentageExtra = ((float)(refs.potionsTabs[i].Qunatity - buyPrice) / (float)buyPrice) * 100f;

            refs.potionsTabs[i].percentageExtraLabel.text = ((int)percentageExtra).ToString() + "% Extra";
        }

        for (int i = 0; i < refs.goldBarsTabs.Length; i++) {
            float price = refs.goldBarsTabs[i].price;
            NGUITools.SetActive(refs.goldBarsTabs[i].cutPrice, false);

            if (refs.goldBarsTabs[i].isSaleEnabled) {
                price = price-price/100*20;
                NGUITools.SetActive(refs.goldBarsTabs[i].cutPrice, true);
            }
            NGUITools.SetActive(refs.goldBarsTabs[i].saleBanner, refs.goldBarsTabs[i].isSaleEnabled);
            
            refs.goldBarsTabs[i].priceLbl.text = "$" + System.Math.Round(price, 2);

            // Gold bars use 30 per dollar: 1000 bars at 19.99 gives buyPrice 600 and 400 / 600 =
            // 66% extra after truncation.
            int buyPrice = 30 * (int)Mathf.Ceil(price);
            float percentageExtra = ((float)(refs.goldBarsTabs[i].Qunatity - buyPrice) / (float)buyPrice) * 100f;

            refs.goldBarsTabs[i].percentageExtraLabel.text = ((int)percentageExtra).ToString() + "% Extra";
        }
    }
    
    /// <summary>
    /// Load Textures per table.
    /// </summary>
    private static void UpdateTabTitlesTextures()
    {
        // originally intended to load textures from atlasses for tables 2+
        // I've since simplified this, so this function periodically is deprecated
        // but should exist for further expansion later.
        string spriteName = string.Empty;
        string backIconName = string.Empty;

        // Table 0 returns at once; a TableId other than 0 or 1 falls through with both names left
        // empty.
        switch (cMasterPrefs.Instance.TableId) {
            case 0: // If this changes, update the switch
                return;
            case 1:
                spriteName = "j_main_title_all_four_tabs_bg";
                backIconName = "back_button_jungle";
                break;
        }
        
        

        foreach (GameObject btn in refs.tabTitles) {
        }
    }
    
    /// <summary>
    /// On a weekend the fixed eBundle is shown with labels of 300 coins, 30 bucks, 6 potions, 15
    /// tokens and a price of 9.99, matching what PurchaseCompletEBundle grants and BuyEBundle
    /// charges; the iBundle is not touched in that branch. On a weekday the two-item iBundle is
    /// built from GetBundleType, which depends on the player's balances.
    /// </summary>
    public static void SetBundlesData() {
        if (IsWeekend) {
            isBundleEnabled = true;
            refs.eBundleItemLblCoins.text = 300.ToString();
            refs.eBundleItemLblBucks.text = 30.ToString();
            refs.eBundleItemLblPotions.text = 6.ToString();
            refs.eBundleItemLblTokens.text = 15.ToString();
            refs.eBundleItemLblPrice.text = 9.99f.ToString();
            NGUITools.SetActive(refs.eBundle, true);
        } else {
            bundleItems = GetBundleType();
            // Both slots have to be filled; GetBundleType returns null when fewer than two items
            // qualify.
            if (bundleItems != null && bundleItems.Length >= 2 && bundleItems[0] != null && bundleItems[1] != null) {
                isBundleEnabled = true;
                // The iBundle is made visible only if the paid tabs' scroll view is active, so it
                // stays hidden behind the free shop view even though isBundleEnabled is set to
                // true.
                NGUITools.SetActive(refs.iBundle, refs.scrollUI.activeSelf);
                refs.iBundleItemLbl2.text = bundleItems[0].value.ToString();
                refs.iBundleItemLbl3.text = bundleItems[1].value.ToString();
                string iName = string.Empty;
                // Maps each item type to its icon sprite; GetItemNamesFromUI does the reverse at
                // purchase time, so the two sets of names have to match. iName is declared outside
                // the loop, so a type with no match reuses the previous slot's name, or the empty
                // start value in slot 0.
                for (int i = 0; i < 2; i++) {
                    if (bundleItems[i].itemType == mBundleItems.ItemType.bucks) {
                        iName = "bottom_buck_icon";
                    } else if (bundleItems[i].itemType == mBundleItems.ItemType.goldBars) {
                        iName = "goldbar_bottom";
                    } else if (bundleItems[i].itemType == mBundleItems.ItemType.potion) {
                        iName = "potion_bottom";
                    } else if (bundleItems[i].itemType == mBundleItems.ItemType.spinToken) {
                        iName = "bottom_token_icon";
                    }
                    if (i == 0) {
                        refs.iBundleItemImg2.spriteName = iName;
                    } else {
                        refs.iBundleItemImg3.spriteName = iName;
                    }
                }
                // Resizes both icons to the native size of their new sprites.
                refs.iBundleItemImg2.MakePixelPerfect();
                refs.iBundleItemImg3.MakePixelPerfect();
            } else {
                // A weekday with no qualifying pair hides both bundle strips.
                isBundleEnabled = false;
                NGUITools.SetActive(refs.iBundle, false);
                NGUITools.SetActive(refs.eBundle, false);
            }
        }
    }
    #region Bundles
    /// <summary>
    /// Records the pending product and price, shows the waiting indicator, then starts the store
    /// flow; the outcome arrives later through the listeners attached in Initialize. Only one
    /// pending purchase is tracked, so starting another before the first returns overwrites
    /// currentPid and currentItemPrice.
    /// </summary>
    public static void Purchase(string pid, float price) {
        currentItemPrice = price;
        cAnalyticsInterface.BankIAPTry(pid);
        currentItemPrice = price;
        currentPid = pid;
        // The waiter is hidden again by PurchaseComplete or PurchaseCanceled.
        cHudDialogs.EnableWaiter();
	    MSShopManager.StartPurchase(pid);
    }
    
    public static void NetworkUnavailable() {
        cHudDialogs.ShowNetworkDialog();
    }
    
    /// <summary>
    /// Only iOS shows a dialog; on other platforms this event is ignored here.
    /// </summary>
    public static void PurchasesDisabled() {
        if (gSimulation.platform == gSimulation.Platform.iOS) {
            cHudDialogs.ShowEnableIOSPaymentsDialog();
        }
    }
    
    /// <summary>
    /// Error code 3 shows the login error dialog, and any other code shows the general error
    /// dialog.
    /// </summary>
    public static void PurchaseFailed(MSShopTranResult result) {
        cAnalyticsInterface.BankIAPFailed(currentPid);
        if (result.errorCode == 3) /*MSShopResultCodes.FAILURE_LOGIN_FAILED*/ {
            cHudDialogs.ShowGoogleLoginError();
        } else { // FAILURE_PROVIDER or FAILURE_PURCHASE_FAILED
            cHudDialogs.ShowErrorDialog();
        }
    }
    public static void PurchaseCanceled() {
        cAnalyticsInterface.BankIAPCancel(currentPid);
        cHudDialogs.DisableWaiter();
    }
    /// <summary>
    /// Successful transaction completed.
    /// </summary>
    /// <param name="result"></param>
    public static void PurchaseComplete(MSShopTranResult result) {
        // A null result is reported to the server as bad data, and nothing is granted, saved or
        // logged as a success.
        if (result == null) {
            string secData = string.Empty;
            if (result == null) {
                secData = "MSShopTranResult object is null";
            }
            Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.InAppNullExceptionError, secData);
            return;
        }
        
        // The paid-user event is sent once, guarded by a flag in preferences; the same flag moves
        // SetSale from the second half of each tab array to the first half on later weekend opens.
        if (!cMasterPrefs.Instance.PaidUserEventSent) {
            cAnalyticsInterface.UserPaid();
            cMasterPrefs.Instance.PaidUserEventSent = true;
        }
        string pid = result.productId;    
        cHudDialogs.DisableWaiter();
        // amount is the headline quantity sent to analytics; the bronze key and bundle branches
        // leave it at 0.
        int amount = 0;
        // Both ids of a pack grant the same quantity. The second argument of each Add call is the
        // price rounded up to whole dollars, for example Math.Ceiling(4.99) = 5, and it is added
        // to that currency's IAP price total. Bonus grants pass 0, so they raise the counts
        // without raising the price totals.
        if (pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v50" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v50") {
            amount = 50;
            AddCoins(50, (int)(Math.Ceiling(0.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v300" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v300") {
            amount = 300;
            AddCoins(300, (int)(Math.Ceiling(4.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v650" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v650") {
            amount = 650;
            AddCoins(650, (int)(Math.Ceiling(9.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v1500" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v1500") {
            amount = 1500;
            AddCoins(1500, (int)(Math.Ceiling(19.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v4000" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v4000") {
            // The 4000 coin pack also grants 5 potions and 25 gold bars with no tracked price.
            amount = 4000;
            AddCoins(4000, (int)(Math.Ceiling(49.99)));
            AddPotions(5, 0);
            AddGoldBars(25, 0);
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v1000" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v1000") {
            amount = 1000;
            AddBucks(1000, (int)(Math.Ceiling(99.99)));
            AddPotions(10, 0);
            AddCoins(250, 0);
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v30" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v30") {
            amount = 30;
            AddBucks(30, (int)(Math.Ceiling(4.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v150" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v150") {
            amount = 150;
            AddBucks(150, (int)(Math.Ceiling(19.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v200" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v200") {
            amount = 200;
            AddTokens(200, (int)(Math.Ceiling(19.99)));
            AddPotions(5, 0);
            AddGoldBars(100, 0);
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v15" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v15") {
            amount = 15;
            AddTokens(15, (int)(Math.Ceiling(4.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v33" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v33") {
            amount = 33;
            AddTokens(33, (int)(Math.Ceiling(9.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v1") {
            amount = 1;
            AddPotions(1, (int)(Math.Ceiling(0.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v6" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v6") {
            amount = 6;
            AddPotions(6, (int)(Math.Ceiling(4.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v20" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v20") {
            amount = 20;
            AddPotions(20, (int)(Math.Ceiling(12.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v200" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v200") {
            amount = 200;
            AddGoldBars(amount, (int)(Math.Ceiling(4.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v1000" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v1000") {
            amount = 1000;
            AddGoldBars(amount, (int)(Math.Ceiling(19.99)));
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v6000" ||
            pid == "com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v6000") {
            amount = 6000;
            AddGoldBars(amount, (int)(Math.Ceiling(99.99)));
            AddPotions(10, 0);
            AddTokens(5, 0);
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.bronzekey_d0_v1") {
            cQuestCard.isCellPurchased = true;
            cQuestCard.RevealCell(cQuestCard.cardsTableId);
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.ibundle") {
            PurchaseCompletIBundle();
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.ebundle") {
            PurchaseCompletEBundle();
        } else if (pid == "com.dorrovex.jungle.dozer.coin.story.google.bbundle") {
            PurchaseCompletBBundle();
        }
        
        // Saved once, after every grant for this purchase has been made; an id that matches no
        // branch still reaches this point with nothing granted.
        cMasterPrefs.Instance.WriteToDisk();
        
        Singleton<cServerController>.Instance.SetIAPData(pid);
        cAnalyticsInterface.BankIAPSuccess(result.productId, currentItemPrice, amount);
        cAudio.PlaySound(cAudio.Sound.coinBuyComplete);
        // Balances changed, so the offer is rebuilt because GetBundleType may now pick different
        // items; this happens only while the shop screen is active.
        RecalculateBundle();
    }

    /// <summary>
    /// Grants a fixed 150 coins plus two bundle items. The items come from the buy queue that
    /// BuyIBundle filled. If a queue slot is missing and the shop is open, the item is read back
    /// from its icon sprite; otherwise a fallback grants one portion of every type and stops.
    /// </summary>
    private static void PurchaseCompletIBundle() {
        Debug.Log("Hello i am in purchase complete bundle");
        int count = 150;
        cData.AddCoins(count);

        // The fallback branch returns from inside the loop, so if it is reached at the second
        // slot, the first slot's item has already been granted as well.
        for (int i = 0; i < 2; i++) {
            // The queue is not cleared in this method, so its contents stay in gSimulation after
            // the grant.
            if (gSimulation.bundleItemsInBuyQueue != null && gSimulation.bundleItemsInBuyQueue[i] != null) {
                Debug.Log("Hello i am in purchase complete bundle 1");
                mBundleItems.ItemType tmpItemType = gSimulation.bundleItemsInBuyQueue[i].itemType;
                int quantity = gSimulation.bundleItemsInBuyQueue[i].value;
                Debug.Log("Hello i am in purchase complete bundle 1 " + tmpItemType.ToString() + " Quantity " + quantity);
                AwardUserBundleItem(tmpItemType,quantity);
            } else if (cUI.activeId == cUI.UI.shop && refs != null && refs.iBundleItemImg2 != null) {
                Debug.Log("Hello i am in purchase complete bundle 2");
                // Slot 0 reads iBundleItemImg2 and slot 1 reads iBundleItemImg3, the same order in
                // which SetBundlesData filled them.
                string imgName = i == 0 ? refs.iBundleItemImg2.spriteName : refs.iBundleItemImg3.spriteName;
                // Sets quantityFromUI as a side effect, and the next line reads it.
                mBundleItems.ItemType tmpItemType = GetItemNamesFromUI(imgName);
                AwardUserBundleItem(tmpItemType, quantityFromUI);
            } else {
                Debug.Log("Hello i am in purchase complete bundle 3");
                // The fallback quantities of 15, 30, 5 and 8 are the same per-type values that
                // GetItemNamesFromUI assigns.
                cData.AddDollars(15);
                cData.AddGoldbars(30);
                cData.AddPotions(5);
                cData.AddSpinTokens(8);
                RefreshLabels();
                return;
            }
        }
        RefreshLabels();
    }

    /// <summary>
    /// Reverses the sprite mapping from SetBundlesData and stores a quantity for the matched type
    /// in quantityFromUI: bucks 15, gold bars 30, potions 5, spin tokens 8. A name that matches
    /// none of the four is treated as spin tokens with quantity 8.
    /// </summary>
    private static mBundleItems.ItemType GetItemNamesFromUI(string imgName) {
        mBundleItems.ItemType returnObject = mBundleItems.ItemType.none; 
        if (imgName == "bottom_buck_icon") {
            returnObject = mBundleItems.ItemType.bucks;
            quantityFromUI = 15;
        } else if (imgName == "goldbar_bottom") {
            returnObject = mBundleItems.ItemType.goldBars;
            quantityFromUI = 30;
        } else if (imgName == "potion_bottom") {
            quantityFromUI = 5;
            returnObject = mBundleItems.ItemType.potion;
        } else if (imgName == "bottom_token_icon") {
            quantityFromUI = 8;
            returnObject = mBundleItems.ItemType.spinToken;
        } else {
            quantityFromUI = 8;
            returnObject = mBundleItems.ItemType.spinToken;
        }
        return returnObject;
    }

    /// <summary>
    /// Routes the grant to the cData adder for the type; none or any other type grants nothing.
    /// </summary>
    private static void AwardUserBundleItem(mBundleItems.ItemType type, int quantity) {
        if (type == mBundleItems.ItemType.bucks) {
            cData.AddDollars(quantity);
        } else if (type == mBundleItems.ItemType.goldBars) {
            cData.AddGoldbars(quantity);
        } else if (type == mBundleItems.ItemType.potion) {
            cData.AddPotions(quantity);
        } else if (type == mBundleItems.ItemType.spinToken) {
            cData.AddSpinTokens(quantity);
        }
    }
    
    /// <summary>
    /// Grants a fixed 300 coins, 30 bucks, 6 potions and 15 tokens straight through cData, so these
    /// grants do not raise the IAP count and price totals that the Add helpers keep. It then
    /// refreshes the active screen: the shop counters, or on the main menu either the menu dialog
    /// or the HUD potion and coin displays. Other screens get no refresh here.
    /// </summary>
    private static void PurchaseCompletEBundle() {
        Debug.Log("Hello i am in E purchase complete E bundle");
        cData.AddCoins(300);
        cData.AddDollars(30);
        cData.AddPotions(6);
        cData.AddSpinTokens(15);
        if (cUI.activeId == cUI.UI.shop) {
            RefreshLabels();
        } else if (cUI.activeId == cUI.UI.mainMenu) {
            if (gSimulation.isMenuOpened) {
                cMainMenu.ShowMenuDialog();
                cHud.UpdatePotionCount();
            } else {
                cHud.UpdatePotionCount();
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
    }
    
    /// <summary>
    /// Follows the same pattern as the eBundle handler, granting 600 coins, 50 bucks, 12 potions,
    /// 30 tokens and 300 gold bars.
    /// </summary>
    private static void PurchaseCompletBBundle() {
        Debug.Log("Hello i am in B purchase complete B bundle");
        cData.AddCoins(600);
        cData.AddDollars(50);
        cData.AddPotions(12);
        cData.AddSpinTokens(30);
        cData.AddGoldbars(300);
        if (cUI.activeId == cUI.UI.shop) {
            RefreshLabels();
        } else if (cUI.activeId == cUI.UI.mainMenu) {
            if (gSimulation.isMenuOpened) {
                cMainMenu.ShowMenuDialog();
                cHud.UpdatePotionCount();
            } else {
                cHud.UpdatePotionCount();
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            }
        }
    }
    
    /// <summary>
    /// Acts only while the shop is the active screen, because both calls write through refs.
    /// </summary>
    private static void RecalculateBundle() {
        if (cUI.activeId == cUI.UI.shop) {
            SetBundlesData();
            AdjustScrollAndPrices();
        }
    }
    
    #endregion Bundles
    /// <summary>
    /// Clearing refs makes RefreshLabels and SnapCameraToTab treat the shop as closed; methods
    /// without their own null check on refs are not meant to run after this.
    /// </summary>
    public static void OnClose()
    {
        cHudDialogs.ClosePurchaseDialog();
        isFreeShopOpen = false;
        isFreeShopRedirect = false;
        refs = null;
    }
    
    /// <summary>
    /// Moves the scroll area's lower bound and the drag content's y to make room for the bundle
    /// strip: with a bundle the bound sits at y -243 and the content at 301, and without one at
    /// -391 and 225. The drag content keeps its x, and z is set to 0 in both cases.
    /// </summary>
    private static void AdjustScrollAndPrices() {
        if (isBundleEnabled) {
            refs.bottomRightBound.transform.localPosition = new Vector3(258f, -243f, 0f);
            refs.dragComp.transform.localPosition = new Vector3(refs.dragComp.transform.localPosition.x, 301f, 0f);
        } else if (!isBundleEnabled) {
            refs.bottomRightBound.transform.localPosition = new Vector3(258f, -391f, 0f);
            refs.dragComp.transform.localPosition = new Vector3(refs.dragComp.transform.localPosition.x, 225f, 0f);
        }
    }
    /// <summary>
    /// Offer Wall stuff
    /// </summary>
    public static void ShowFreeShopUI() {
        // Swaps the paid tabs for the offer wall by disabling dragging and the scroll detector,
        // hiding the counts and the scroll view, and changing colors and title, then hands over to
        // cFreeShop.OnOpen. HideFreeShopUI reverses each of these steps.
        isFreeShopOpen = true;
        refs.dragComp.enabled = false;
        refs.scrollDetector.SetActive(false);
        refs.countsGroup.SetActive(false);
        NGUITools.SetActive(refs.offerWallUI, true);
        NGUITools.SetActive(refs.scrollUI, false);
        refs.camera.camera.backgroundColor = new Color(0.03529412f, 0.14901961f, 0.18039216f);
        refs.glow_right.color = new Color(0.05882353f, 0.26666668f, 0.3019608f);
        refs.title.text = "FREE SHOP";
        cFreeShop.OnOpen();
    }

    public static void HideFreeShopUI() {
        // Needs refs to be set, so this is only valid while the shop is open.
        isFreeShopOpen = false;
        refs.countsGroup.SetActive(true);
        NGUITools.SetActive(refs.offerWallUI, false);
        NGUITools.SetActive(refs.scrollUI, true);
        // Runs after the scroll view is shown again, because SetBundlesData shows the iBundle only
        // when scrollUI is active.
        RecalculateBundle();
        refs.camera.camera.backgroundColor = new Color(0f, 0.24313726f, 0.22352941f);
        refs.dragComp.enabled = true;
        refs.scrollDetector.SetActive(true);
        // Puts the counts group back at local y 368.7 and sets its z to 0.
        refs.countsGroup.transform.localPosition = new Vector3(refs.countsGroup.transform.localPosition.x, 368.7f, 0f);
        refs.glow_right.color = new Color(0f, 0.5294118f, 0.41960785f);
        refs.title.text = "COIN SHOP";
    }
	public static void RefreshLabels()
	{
		// Copies current balances from preferences into the shop counters, and does nothing unless
		// the shop is the active screen with its references set, so it can be called after any
		// grant. The coins balance feeds both the main and free shop coin labels.
		if (cUI.activeId == cUI.UI.shop && refs != null && refs.lblBucks != null) {
            refs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
        	refs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
        	refs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
        	refs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
        	refs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
            refs.lblfreeShopCoins.text = cMasterPrefs.Instance.Coins.ToString();
        }		
	}
    /// <summary>
    /// Show / Hide Banner only referenced by cFreeShop.
    /// </summary>
    /// <param name="enable"> true: Reward banner
    ///                       false:  Quick buy banner</param>
    public static void SetFreeShopDefaultBanner(bool enable) {
        // Reads refs without a null check, so it is valid only while the shop is open.
        NGUITools.SetActive(refs.freeShopDefaultBanner, enable);
    }
    
    /// <summary>
    /// Grants through cData, then adds the quantity and the whole-dollar price to the running coin
    /// IAP totals in preferences. The value returned by cData.AddCoins is what the main menu HUD
    /// shows.
    /// </summary>
    public static void AddCoins(int amount, int price) {
        int c = cData.AddCoins(amount);
        
        cMasterPrefs.Instance.IapCoinsCount += amount;
        cMasterPrefs.Instance.IapCoinsPrice += price;
        
        if (cUI.activeId == cUI.UI.mainMenu) {
            cHud.SetCoinText(c.ToString());
        }
        RefreshLabels();
    }
    
    /// <summary>
    /// Follows the same pattern as AddCoins for bucks, with no HUD update.
    /// </summary>
    public static void AddBucks(int amount, int price) {
        cData.AddDollars(amount);
        
        cMasterPrefs.Instance.IapBucksCount += amount;
        cMasterPrefs.Instance.IapBucksPrice += price;
        
        RefreshLabels();
    }
    
    /// <summary>
    /// Follows the same pattern as AddCoins for spin tokens, with no HUD update.
    /// </summary>
    public static void AddTokens(int amount, int price) {
        cData.AddSpinTokens(amount);
        
        cMasterPrefs.Instance.IapTokenCount += amount;
        cMasterPrefs.Instance.IapTokenPrice += price;
        RefreshLabels();
    }
    
    /// <summary>
    /// Refreshes the HUD potion count and the karma dialog's buy button on the main menu, and the
    /// shop counters on the shop screen.
    /// </summary>
    public static void AddPotions(int amount, int price) {
        cData.AddPotions(amount);
        
        cMasterPrefs.Instance.IapPotionsCount += amount;
        cMasterPrefs.Instance.IapPotionsPrice += price;
        
        if (cUI.activeId == cUI.UI.mainMenu) {
            cHud.UpdatePotionCount();
            cHudDialogs.UpdateKarmaDlgBuyBtn();
        }
        if (cUI.activeId == cUI.UI.shop) {
            RefreshLabels();
        }
    }
    
    /// <summary>
    /// Follows the same pattern as AddCoins for gold bars, with no HUD update.
    /// </summary>
    public static void AddGoldBars(int amount, int price) {
        cData.AddGoldbars(amount);
        
        cMasterPrefs.Instance.IapGoldbarsCount += amount;
        cMasterPrefs.Instance.IapGoldbarsPrice += price;
        
        RefreshLabels();
    }
    
    #region tabs
    /// <summary>
    /// Each two-tier Buy method passes the d20 id and a lower display price when isSale is true,
    /// and the d0 id with the full price otherwise; StartPurchase receives only the id, and the
    /// price here goes to currentItemPrice for analytics.
    /// </summary>
    public static void Buy4000Coins(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v4000", 39.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v4000", 49.99f);
        }
    }
    
    public static void Buy1500Coins(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v1500", 15.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v1500", 19.99f);
        }
    }
    
    public static void Buy650Coins(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v650", 7.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v650", 9.99f);
        }
    }
    
    public static void Buy300Coins(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d20_v300", 3.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v300", 4.99f);
        }
    }
    
    /// <summary>
    /// Has no sale variant and uses only the d0 id, although the id list also holds a d20 id for
    /// this pack.
    /// </summary>
    public static void Buy50Coins() {
        Purchase("com.dorrovex.jungle.dozer.coin.story.google.coins_d0_v50", 0.99f);
    }
    
    public static void Buy150Bucks(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v150", 15.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v150", 19.99f);
        }
    }
    
    public static void Buy1000Bucks(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v1000", 79.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v1000", 99.99f);
        }
    }
    
    public static void Buy30Bucks(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d20_v30", 3.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.partybucks_d0_v30", 4.99f);
        }
    }
    
    public static void Buy33Tokens(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v33", 7.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v33", 9.99f);
        }
    }
    
    public static void Buy15Tokens(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v15", 3.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v15", 4.99f);
        }
    }
    
    public static void Buy200Tokens(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d20_v200", 39.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.spintokens_d0_v200", 19.99f);
        }
    }
    
    /// <summary>
    /// Has no sale variant; a successful purchase reveals a quest card cell rather than granting
    /// currency.
    /// </summary>
    public static void BuyBronzeKey() {
        Purchase("com.dorrovex.jungle.dozer.coin.story.google.bronzekey_d0_v1", 4.99f);
    }
    
    public static void Buy20Potions(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v20", 9.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v20", 12.99f);
        }
    }
    
    public static void Buy6Potions(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.potions_d20_v6", 3.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v6", 4.99f);
        }
    }
    
    /// <summary>
    /// Unlike the other Buy methods, it sets cUI.sender to the potion screen and logs a bank-open
    /// event before starting the purchase.
    /// </summary>
    public static void Buy1Potions() {
        cUI.sender = cUI.UI.potion;
        cAnalyticsInterface.BankOpen();
        Purchase("com.dorrovex.jungle.dozer.coin.story.google.potions_d0_v1", 0.99f);
    }
    
    public static void Buy6000GoldeBars(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v6000", 79.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v6000", 99.99f);
        }
    }
    
    public static void Buy1000GoldeBars(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v1000", 14.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v1000", 19.99f);
        }
    }
    
    public static void Buy200GoldeBars(bool isSale) {
        if (isSale) {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d20_v200", 3.99f);
        } else {
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.gbars_d0_v200", 4.99f);
        }
    }
    
    /// <summary>
    /// Copies the two offer items into new objects in gSimulation.bundleItemsInBuyQueue, so that
    /// PurchaseCompletIBundle grants the offer as it stood at purchase time even if bundleItems is
    /// recomputed in between. If the offer is incomplete, it hides both bundle strips and redoes
    /// the layout instead of purchasing.
    /// </summary>
    public static void BuyIBundle() {
        if (bundleItems != null && 
            bundleItems.Length >= 2 && 
            bundleItems[0] != null && 
            bundleItems[1] != null) {
            mBundleItems[] bItems = new mBundleItems[2];
            bItems[0] = new mBundleItems();
            bItems[0].itemType = bundleItems[0].itemType;
            bItems[0].value = bundleItems[0].value;
            bItems[1] = new mBundleItems();
            bItems[1].itemType = bundleItems[1].itemType;
            bItems[1].value = bundleItems[1].value;
            gSimulation.bundleItemsInBuyQueue = bItems;
            Purchase("com.dorrovex.jungle.dozer.coin.story.google.ibundle", 4.99f);
        } else {
            isBundleEnabled = false;
            NGUITools.SetActive(refs.iBundle, false);
            NGUITools.SetActive(refs.eBundle, false);
            AdjustScrollAndPrices();
        }
    }
    
    /// <summary>
    /// The eBundle uses a fixed price and contents, so it needs no queue.
    /// </summary>
    public static void BuyEBundle() {
        Purchase("com.dorrovex.jungle.dozer.coin.story.google.ebundle", 9.99f);
    }
    
    public static void BuyBBundle() {
        Purchase("com.dorrovex.jungle.dozer.coin.story.google.bbundle", 19.99f);
    }
    /// <summary>
    /// To adjust the products in bundles that too change in bundle type.
    /// </summary>
    public static mBundleItems[] GetBundleType() {
        // tmp holds the index taken last, which keeps an item chosen in pass 0 from being chosen
        // again in pass 1.
        int tmp = -1;
        int counter = 0;
        int[] currentUserBundleItemValues = new int[4] {
                cMasterPrefs.Instance.InstantKarmaCount,
                cMasterPrefs.Instance.Dollars,
                cMasterPrefs.Instance.SpinTokens,
                cMasterPrefs.Instance.GoldBars
        };
        mBundleItems.ItemType[] bundleType = new mBundleItems.ItemType[4] {
            mBundleItems.ItemType.potion,
            mBundleItems.ItemType.bucks,
            mBundleItems.ItemType.spinToken,
            mBundleItems.ItemType.goldBars
        };
        mBundleItems[] bItems = new mBundleItems[2];
        for (int j = 0; j < 2; j++) {
            for (int i = 0; i < currentUserBundleItemValues.Length; i++) {
                // Example: potions 2, bucks 50, tokens 0, gold bars 500. Pass 0 matches only
                // tokens (0 at most 0), filling slot 0 with tokens 8. Pass 1 then matches potions
                // (2 at most 5) and returns tokens 8 and potions 3.
                if (currentUserBundleItemValues[i] <= itemsCheckValueLst[j,i] && tmp != i) {
                    counter++;
                    tmp = i;
                    bItems[counter - 1] = new mBundleItems();
                    bItems[counter - 1].itemType = bundleType[i];
                    bItems[counter - 1].value = itemsValueLst[i];
                    if (counter == bItems.Length) {
                        return bItems;
                    }
                }
            }
        }
        // Returns null when fewer than two items qualify, for example when every balance is above
        // its row 1 threshold; SetBundlesData then hides both bundle strips.
        return null;
    }
    #endregion
    /// <summary>
    /// Uses the device's local date, so the weekend sale and the eBundle switch on and off at local
    /// midnight.
    /// </summary>
    private static bool IsWeekend {
        get {
            return DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday;
        }
    }
}
