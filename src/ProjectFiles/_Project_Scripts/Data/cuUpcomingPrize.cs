/*
 * Drives the upcoming-prize panel: it shows the player's gold bars and bucks and the next prize
 * from cNextBarPrize, and offers two ways to change that prize. The player can pay 3 bucks for a
 * random replacement, or pay a card-dependent number of gold bars for the needed prize when cPool
 * reports one available. Show sets the first layout. The click handlers spend currency, or open a
 * not-enough dialog that caches which shop tab BuyMoreClicked should open. When a purchase is
 * possible, Show instantiates a box under prizeBox; AnimateBox plays it, and HideBox removes it
 * after 0.8 seconds and refreshes the widgets. CloseClicked destroys any box still held and stops
 * the prize animation.
 */
using UnityEngine;
using System.Collections;

public class cuUpcomingPrize : MonoBehaviour 
{
	/// <summary>
	/// The player's current gold bar and bucks totals, rewritten from cMasterPrefs on every
	/// UpdateTopUIWidgets call.
	/// </summary>
	public UILabel usersGoldBars;
	public UILabel usersBucks;
	
	/// <summary>
	/// Two alternative top layouts: the quest parent is for prizes that cPrizeData marks important
	/// and the non-quest parent is for all others; PrizeChangeAnimCB always switches them together,
	/// so only one is active.
	/// </summary>
	public GameObject topQuestPrizeWidParent;
	public GameObject topNonQuestPrizeWidParent;
	public GameObject topNonQuestPrizeBuyBtn;
	public UISprite topQuestPrizeSprite;
	public UISprite topNonQuestPrizeSprite;
	
	// not enough dlg
	public UISprite needMoreDlgItemSprite;
	public UILabel needMoreDlgTitleLabel;
		
	//bottom UI
	public GameObject nextQuestPrizeBottom;
	public UILabel reqGoldBar;
	/// <summary>
	/// Enabled and disabled variants of the bottom gold-bar buy button; every place that sets them
	/// shows at most one of the pair.
	/// </summary>
	public GameObject buyBtnGoldBarE;
	public GameObject buyBtnGoldBarD;
	
	public GameObject prizeBox;
	public GameObject prize;
	public GameObject QuestIcon;
	public GameObject Arrow;
	public GameObject boxPrefab;
	
	public GameObject notEnoughDlg;
	public UILabel requiredLabel;
	
	public GameObject noMoreLeftLabelBottom;
	
	public GameObject giftBox;
	
	/// <summary>
	/// Box created in ShowPurchasedEnabledWidgets and parented to prizeBox; CloseClicked destroys
	/// it if it still exists, since a destroyed Unity object tests false.
	/// </summary>
	private GameObject questBox;
	
	private string NOT_ENOUGH_GOLDBARS = "NOT ENOUGH GOLD BARS"; 
	private string NOT_ENOUGH_BUCKS = "NOT ENOUGH PARTY BUCKS"; 
	
	// cached shop tab to open
	private ShopCameraSnapTabs shopTabToOpen = ShopCameraSnapTabs.none;
	
	/// <summary>
	/// UpdateUI runs first so the bottom sprite is current, and then the bottom prize is hidden.
	/// The prize is moved back to x = -149 because ShowPurchasedDisabledWidgets centres it at x =
	/// 0. The enabled layout needs the pool to hold the needed prize; otherwise the disabled layout
	/// with the no-more-left label is shown.
	/// </summary>
	public void Show() 
	{
		UpdateUI();
		
        NGUITools.SetActive( nextQuestPrizeBottom, false );
		prize.transform.localPosition = new Vector3( -149f, 65, 0 );
		
		bool isPrizeAvailable = cPool.IsNeededPrizeAvailable();
		if ( isPrizeAvailable ) {
			int price = GetPrice();
			
			if ( price == 10 ) {
				ShowPurchasedDisabledWidgets(); 
			}
			else {	
				ShowPurchasedEnabledWidgets( price );
			}
		}
		else {
			ShowPurchasedDisabledWidgets(); 
		}
		
		// Refreshes the currency labels and the top prize sprite without animation, which also
		// picks the quest or non-quest top layout through PrizeChangeAnimCB.
		UpdateTopUIWidgets( false );

		cAnalyticsInterface.PlayAreaNextPrizeOpen();
	}
	
	
	private void ChangeBottomBuyBtnsToDisabled()
	{
		NGUITools.SetActive( buyBtnGoldBarE, false );
		NGUITools.SetActive( buyBtnGoldBarD, true );
	}
	
	
	/// <summary>
	/// With true, the sprite change goes to cUpcomingPrizeAnim, passing this object and the name
	/// PrizeChangeAnimCB, and both buy-button colliders are turned off; they come back on only at
	/// the end of PrizeChangeAnimCB. With false, the sprite is set at once and PrizeChangeAnimCB
	/// runs directly.
	/// </summary>
	public void UpdateTopUIWidgets( bool withAnimation )
	{
		usersGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
		usersBucks.text = cMasterPrefs.Instance.Dollars.ToString();
		
		if ( withAnimation ) {
			topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>().PlayAnim( GetNextPrizeSprite(), this.gameObject, "PrizeChangeAnimCB" );
			topNonQuestPrizeBuyBtn.collider.enabled = false;
			buyBtnGoldBarE.collider.enabled = false;
		}
		else
		{
			topNonQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topNonQuestPrizeBuyBtn.collider.enabled = true;
			PrizeChangeAnimCB();
		}
	}
	
	
	private void PrizeChangeAnimCB()
	{
		mNextPrize nextPrize = cNextBarPrize.GetNextPrize();
		// For an important prize, the quest layout is shown with a fixed 193 by 195 sprite scale
		// and the bottom buy button switches to its disabled variant.
		bool isImportantPrize = cPrizeData.IsImportantPrize( cMasterPrefs.Instance.TableId, nextPrize.prizeId, nextPrize.prizeColor );
		
		if ( isImportantPrize ) {
			topQuestPrizeWidParent.SetActive( true );
			topNonQuestPrizeWidParent.SetActive( false );
			
			topQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topQuestPrizeSprite.gameObject.transform.localScale = new Vector3( 193, 195, 0 );
			
			ChangeBottomBuyBtnsToDisabled();
		}
		else {
			topQuestPrizeWidParent.SetActive( false );
			topNonQuestPrizeWidParent.SetActive( true );
		}
		
		// Both colliders are re-enabled on either branch, which ends the lock set by an animated
		// UpdateTopUIWidgets.
		topNonQuestPrizeBuyBtn.collider.enabled = true;
		buyBtnGoldBarE.collider.enabled = true;
		cHud.ShowNextPrizeOnFillBar2D();
	}	
	
	
	/// <summary>
	/// Shows the price, the enabled buy button, the quest icon, arrow, prize and gift box. It then
	/// instantiates a new box from boxPrefab under prizeBox with an ePrizeAnimate component; each
	/// call adds another instance, and questBox keeps only the latest.
	/// </summary>
	private void ShowPurchasedEnabledWidgets( int price )
	{
		reqGoldBar.text = price.ToString();
		
		NGUITools.SetActive( reqGoldBar.gameObject, true );
		NGUITools.SetActive( buyBtnGoldBarE, true );
		NGUITools.SetActive( buyBtnGoldBarD, false );
		
		noMoreLeftLabelBottom.SetActive( false );
		QuestIcon.SetActive( true );
		Arrow.SetActive( true );
		prize.SetActive( true );
		giftBox.SetActive( true );
		
		NGUITools.SetActive( prizeBox, true );
		
		questBox = Object.Instantiate( boxPrefab ) as GameObject;
		questBox.AddComponent<ePrizeAnimate>();
		questBox.transform.parent = prizeBox.transform;
		questBox.transform.localScale = new Vector3( 1500, 1500, 1500 );
		questBox.transform.localPosition = new Vector3( 0, -57, -8 );
	}
	
	
	/// <summary>
	/// Hides both buy-button variants, the icon, arrow, gift box, prize and price, and shows the
	/// no-more-left label; the icon and prize are moved to x = 0 and keep their y.
	/// </summary>
	private void ShowPurchasedDisabledWidgets()
	{
		NGUITools.SetActive( buyBtnGoldBarE, false );
		NGUITools.SetActive( buyBtnGoldBarD, false );
		
		noMoreLeftLabelBottom.SetActive( true );
		QuestIcon.SetActive( false );
		QuestIcon.transform.localPosition = new Vector3( 0, QuestIcon.transform.localPosition.y, 0 );
		Arrow.SetActive( false );
		giftBox.SetActive( false );
		prize.SetActive( false );
		NGUITools.SetActive( reqGoldBar.gameObject, false );
		
		prize.transform.localPosition = new Vector3( 0, prize.transform.localPosition.y, 0 );
	}
	
	
	/// <summary>
	/// Sets the bottom prize sprite from the next prize for the current table, at a fixed scale of
	/// 231.7 by 233.7.
	/// </summary>
	private void UpdateUI()
	{
		mNextPrize nextPrize = cNextBarPrize.GetNextPrize();
		
		string prizeSprName = cQuestCard.GetPrizeSpriteName( cMasterPrefs.Instance.TableId, nextPrize.prizeId, nextPrize.prizeColor );
		
		nextQuestPrizeBottom.GetComponent<UISprite>().spriteName = prizeSprName;
		nextQuestPrizeBottom.gameObject.transform.localScale = new Vector3( 231.7f, 233.7f, 1 );
	}

	/// <summary>
	/// Opens the shop on the tab cached by ShowNotEnoughDlg, which stays none until that dialog has
	/// been shown. It records the main menu as the screen to return to and outOfCoins as the
	/// sender.
	/// </summary>
	private void BuyMoreClicked()
	{
		gSimulation.isMenuRedirected = false;
		cShop.SetCameraSnap( shopTabToOpen );
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.outOfCoins;
		gSimulation.isMenuOpened = false;
		cUI.SetUI( cUI.UI.shop );
		cAudio.PlaySound( cAudio.Sound.dropBox );
	}
	
	
	private string GetNextPrizeSprite()
	{
		mNextPrize nextPrize = cNextBarPrize.GetNextPrize();
		return cQuestCard.GetPrizeSpriteName( cMasterPrefs.Instance.TableId, nextPrize.prizeId, nextPrize.prizeColor );
	}
	
	
	/// <summary>
	/// An equal amount is enough: 30 bars can buy at a price of 30.
	/// </summary>
	private bool CanUserBuy( int price )
	{
		return ( cMasterPrefs.Instance.GoldBars >= price);
	}
	
	
	/// <summary>
	/// A random next prize costs a fixed 3 bucks. With 5 bucks the player keeps 2 and the top
	/// widgets animate to the new prize; with 1 buck the dialog asks for 3 - 1 = 2 more.
	/// </summary>
	private void ChangeBucksClicked()
	{
		int price = 3;
		
		if ( cMasterPrefs.Instance.Dollars >= price) {
			cMasterPrefs.Instance.Dollars -= price;
			cNextBarPrize.ChangeNextToRandomOnBuy();
			UpdateTopUIWidgets( true );
		}
		else {
			int neededBucks = price - cMasterPrefs.Instance.Dollars;
			ShowNotEnoughDlg( false, neededBucks );
		}
	}
	

	
	/// <summary>
	/// Funds are checked before availability; if the pool lacks the needed prize, nothing is spent
	/// and only the bottom sprite refreshes. On success, the next prize changes before the bars are
	/// deducted, and the bottom controls swap to the disabled button. The prize tween then restarts
	/// over 0.3 seconds. Short funds open the dialog with the difference: a price of 30 with 12
	/// bars asks for 18.
	/// </summary>
	private void ChangeGoldBarsClicked()
	{
		int price = GetPrice();

		if ( CanUserBuy( price ) ) {
			bool isPrizeAvailable = cPool.IsNeededPrizeAvailable();
			
			if ( isPrizeAvailable ) {
				cNextBarPrize.ChangeNextToNeeded();
				cHud.ShowNextPrizeOnFillBar2D();
				
				cMasterPrefs.Instance.GoldBars -= price;
				
				NGUITools.SetActive( QuestIcon, false );
				NGUITools.SetActive( Arrow, false );
				NGUITools.SetActive( nextQuestPrizeBottom, false );
				
				NGUITools.SetActive( buyBtnGoldBarE, false );
				NGUITools.SetActive( buyBtnGoldBarD, true );
				
				TweenPosition tweenPos = prize.GetComponent<TweenPosition>();
				
				tweenPos.enabled = true;
				tweenPos.duration = 0.3f;
				tweenPos.Reset();
				cAnalyticsInterface.PlayAreaNextPrizeBuy( price );

				cHud.ShowGlowOnPrizeChange();				
				// Stays off until UpdateTopUIWidgets next runs PrizeChangeAnimCB, as HideBox does.
				topNonQuestPrizeBuyBtn.collider.enabled = false;
			}
			else {
				UpdateUI();
			}
		}
		else {
			int neededBars = price - cMasterPrefs.Instance.GoldBars;
			ShowNotEnoughDlg( true, neededBars );
		}
	}
	
	
	/// <summary>
	/// Fills the shared dialog for gold bars or for bucks and caches the matching shop tab for
	/// BuyMoreClicked; the amount is shown as given.
	/// </summary>
	private void ShowNotEnoughDlg( bool isGoldBarDlg, int amount )
	{
		if ( isGoldBarDlg ) {
			shopTabToOpen = ShopCameraSnapTabs.snapGoldBar;
			needMoreDlgTitleLabel.text = NOT_ENOUGH_GOLDBARS;
			needMoreDlgItemSprite.spriteName = "goldbars";
		}
		else  // bucks dlg
		{
			shopTabToOpen = ShopCameraSnapTabs.snapBucks;
			needMoreDlgTitleLabel.text = NOT_ENOUGH_BUCKS;
			needMoreDlgItemSprite.spriteName = "bucks";
		}
		
		requiredLabel.text = amount.ToString();
		notEnoughDlg.SetActive( true );
	}
	
	
	/// <summary>
	/// The price grows by 5 gold bars per card id from a base of 20: card 0 costs 20 and card 3
	/// costs 35.
	/// </summary>
	private int GetPrice()
	{
		int cardId = cQuestData.GetCurrentCardInProgressId( cMasterPrefs.Instance.TableId );
		return 20 + ( 5 * cardId );
	}
	
	
	/// <summary>
	/// Plays the animation on the first child of prizeBox and starts HideBox by name, so the box is
	/// removed 0.8 seconds later.
	/// </summary>
	public void AnimateBox()
	{
		Debug.Log("animateBox");
		prizeBox.transform.GetChild(0).animation.Play();
		StartCoroutine("HideBox");
	}
	
	
	/// <summary>
	/// After the delay, hides prizeBox, destroys its first child and shows the bottom prize again.
	/// It then refreshes that prize and the top widgets without animation, which re-enables the buy
	/// colliders.
	/// </summary>
	IEnumerator HideBox()
	{
		yield return new WaitForSeconds( 0.8f );
		NGUITools.SetActive( prizeBox, false );
		Destroy(prizeBox.transform.GetChild(0).gameObject);
		
		NGUITools.SetActive( nextQuestPrizeBottom, true );
		UpdateUI();
		
		UpdateTopUIWidgets( false );
	}
	
	private void NeedMoreCloseClicked()
	{
		notEnoughDlg.SetActive( false );
	}
	
	
	/// <summary>
	/// Destroys the box if one is still held and stops the top prize animation if that component
	/// exists. It then refreshes the HUD fill-bar prize before hiding the dialog.
	/// </summary>
	private void CloseClicked()
	{
		if ( questBox ) {
			Destroy( questBox );	
		}
		
		cUpcomingPrizeAnim prizeAnim = topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>();
		if ( prizeAnim != null ) {
			prizeAnim.StopAnim();	
		}
		
		cHud.ShowNextPrizeOnFillBar2D();
		cHudDialogs.HideChangeUpcomingDialog();
	}
}
