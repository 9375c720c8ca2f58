/*
 * Holds references for the shop screen, assigned in the inspector: currency count labels, banners,
 * error texts, scroll and offer-wall roots, bundle widgets, per-currency tab and cell arrays,
 * themed header-footers and scroll helpers. It has no logic; other code drives all of it.
 */
using UnityEngine;


public class pUIShopReferences : MonoBehaviour
{
    public UILabel lblBucks;
    public UILabel lblCoins;
    public UILabel lblTokens;
    public UILabel lblPotion;
    public UILabel lblGoldBars;
    public UILabel lblfreeShopCoins;
    public GameObject banner20;
    public GameObject banner;
    public GameObject dlgGroup;
    public GameObject txtError;
    public GameObject txtInternet;
    public GameObject txtSettings;
    public GameObject scrollUI;
    public GameObject offerWallUI;
    
    /// <summary>
    /// dragComp and camera are both UICamera components, not GameObjects.
    /// </summary>
    public UICamera dragComp;
    /// <summary>
    /// The first bundle has image and label pairs numbered 2 and 3. The second bundle has one label
    /// per currency plus a price label.
    /// </summary>
    public GameObject iBundle;
    public UISprite iBundleItemImg2;
    public UILabel iBundleItemLbl2;
    public UISprite iBundleItemImg3;
    public UILabel iBundleItemLbl3;
    public GameObject eBundle;
    public UILabel eBundleItemLblCoins;
    public UILabel eBundleItemLblBucks;
    public UILabel eBundleItemLblPotions;
    public UILabel eBundleItemLblTokens;
    public UILabel eBundleItemLblPrice;
    public GameObject cellFreeShop;

    /// <summary>
    /// One pShopTabRef array per currency, each holding that currency's tab references.
    /// </summary>
    public pShopTabRef[] coinsTabs;
    public pShopTabRef[] bucksTabs;
    public pShopTabRef[] TokensTabs;
    public pShopTabRef[] potionsTabs;
	public pShopTabRef[] goldBarsTabs;
    public GameObject countsGroup;
    public UILabel title;
    public UISprite glow_right;
    public UICamera camera;

    //header footers
    public GameObject oceanHeaderFooterParent;
    public GameObject jungleHeaderFooterParent;
    public GameObject backBtn;

    //Titles
    public GameObject[] tabTitles;

    //Cells
    public GameObject[] coinCells;
    /// <summary>
    /// Per-currency cell arrays; coinCells just above belongs to the same set.
    /// </summary>
    public GameObject[] dollarCells;
    public GameObject[] spinTokenCells;
    public GameObject[] potionCells;
	public GameObject[] goldBarCells;
    public GameObject bottomRightBound;
    public GameObject topLeftBound;

    public GameObject eventBundleParent;
    public GameObject EventBgStrips;

    public GameObject scrollDetector;

    public GameObject freeShopDefaultBanner;
}
