/*
 * Handles a click on one cell of the current tier's quest card. It checks whether the player holds
 * what the cell requires, then either reveals the cell through cQuestCard or opens a dialog
 * showing the shortfall. Start loads the cell from gEconomy by tier and cellId and picks the key
 * sprite and price text from the cell's key. Coin, bucks and diamond cells fill their own dialogs
 * inline. Prize and boost cells go through ShowNotEnoughDialog, which opens either the prize
 * dialog or the upgrade-star dialog. Every dialog is shown above dlgRefs.blocker and is animated
 * by ActivateTween.
 */
using UnityEngine;
using DebugUtility;
using Debug = DebugUtility.Debug;

public class eQuestCellClick : MonoBehaviour 
{
	
	/// <summary>
	/// Static, so all cells share one reference; each cell's Start looks it up again and overwrites
	/// it.
	/// </summary>
	public static pQuestDialogReferences dlgRefs;
	private pQuestCellReferences cellRefs;
	
	/// <summary>
	/// One-based position on the card; Start reads cellsList[cellId - 1], so 0 throws.
	/// </summary>
	public int cellId = 1;
	/// <summary>
	/// These defaults stay in place unless Start finds a bronze or silver key on the cell.
	/// </summary>
	private string KeySpriteName = "golden_key";
	private string price = "$14.99";
	/// <summary>
	/// Replaced in Start by the cell taken from gEconomy, so this initial instance is only used
	/// before Start runs.
	/// </summary>
	private mQuestCell cell = new mQuestCell();
	
	
	/// <summary>
	/// Rows are selected by prizeId - 1 (ids 1 to 10), and columns by prizeColor (0 to 2).
	/// </summary>
	static string[,] prizeCollection = 
	{{"prize_1_0","prize_1_1","prize_1_2"},
		  {"prize_2_0","prize_2_1","prize_2_2"},
		  {"prize_3_0","prize_3_1","prize_3_2"},
		  {"prize_4_0","prize_4_1","prize_4_2"},
		  {"prize_5_0","prize_5_1","prize_5_2"},
		  {"prize_6_0","prize_6_1","prize_6_2"},
		  {"prize_7_0","prize_7_1","prize_7_2"},
		  {"prize_8_0","prize_8_1","prize_8_2"},
		  {"prize_9_0","prize_9_1","prize_9_2"},
		  {"prize_10_0","prize_10_1","prize_10_2"}};

	/// <summary>
	/// Same layout as prizeCollection; it is used only when the current tier is above 4.
	/// </summary>
	static string[,] prizeCollectionJungle = 
	{{"prize_jungle_1_0","prize_jungle_1_1","prize_jungle_1_2"},
							 {"prize_jungle_2_0","prize_jungle_2_1","prize_jungle_2_2"},
							 {"prize_jungle_3_0","prize_jungle_3_1","prize_jungle_3_2"},
							 {"prize_jungle_4_0","prize_jungle_4_1","prize_jungle_4_2"},
							 {"prize_jungle_5_0","prize_jungle_5_1","prize_jungle_5_2"},
							 {"prize_jungle_6_0","prize_jungle_6_1","prize_jungle_6_2"},
							 {"prize_jungle_7_0","prize_jungle_7_1","prize_jungle_7_2"},
							 {"prize_jungle_8_0","prize_jungle_8_1","prize_jungle_8_2"},
							 {"prize_jungle_9_0","prize_jungle_9_1","prize_jungle_9_2"},
							 {"prize_jungle_10_0","prize_jungle_10_1","prize_jungle_10_2"}};

	/// <summary>
	/// Indexed by prizeId - 1 for coin boost cells, which allows ids 1 to 10.
	/// </summary>
	static string[] coinChips ={"img_icon_coin_1","img_icon_coin_2","img_icon_coin_3","img_icon_coin_4","img_icon_coin_5","img_icon_coin_6","img_icon_coin_7","img_icon_coin_8",
		"img_icon_coin_9","img_icon_coin_10"};
								
	static string[] karmaChips = {"img_icon_karma_1","img_icon_karma_2","img_icon_karma_3","img_icon_karma_4","tornado","img_icon_karma_6","img_icon_karma_7",
		"img_icon_karma_8","img_icon_karma_9","img_icon_karma_10"};
								  
	/// <summary>
	/// Holds only four entries, so special boost cells need a prizeId from 1 to 4.
	/// </summary>
	static string[] specialChips = {"img_icon_special_1","img_icon_special_2","img_icon_special_3","img_icon_special_4"};
	
	
	/// <summary>
	/// Static and reassigned on every click before any check, so every cell checks against the same
	/// table id.
	/// </summary>
	static int cardsTableId =0;
	
	void Start () 
	{
		cellRefs = this.gameObject.GetComponent<pQuestCellReferences>();
		// Reads the tier at Start time; the cell does not follow later tier changes.
		cell = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cellId-1];
		
		// Looks the object up by name; if no object with that name exists in the scene,
		// GetComponent is called on null and throws.
		dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		
		if (cell.key == gConstants.kBronzeKey)
		{
			KeySpriteName = "bronze_key";
			price = "$4.99";
		}
		else if (cell.key == gConstants.kSilverKey)
		{
			KeySpriteName = "copper_key";
			price = "$9.99";
		}
	}
	
	/// <summary>
	/// Chek For Price And Material ,Reward Users' If has enough cost otherwise Show Not enough Dialog
	/// </summary>
	void OnClick()
	{
		// Invalid cells return before the reveal fields and camera mask below are touched.
		if (cell.type == (int)gConstants.questCellTypes.kCTInvalid)
		{
			Debug.Log ("returning ...... cel type is not valid.......");
			return;
		}
		// These fields are set before the checks, so they hold this cell even when a shortfall
		// dialog opens instead of a reveal.
		cQuestCard.cellRevealedObj = this.gameObject;
		cQuestCard.cellRevealedId = cellId;
		// Nothing in this class restores the mask afterwards.
		cQuest.refs.jigsawCam.eventReceiverMask = 0;///mask to block ray casting when q card is been shown

		cardsTableId = (int)gConstants.iCardComp.startCollection;

		
		switch(cell.type)
		{
		case (int)gConstants.questCellTypes.kCTCoins:
			if (!cData.HasEnoughBonusCoins(cell.quantity))
			{
				NGUITools.SetActive(dlgRefs.blocker,true);
				NGUITools.SetActive(dlgRefs.goldBarsDialog, true);
				dlgRefs.countGoldBars.text = ((cell.quantity )- cMasterPrefs.Instance.GoldBars).ToString();
				ActivateTween(dlgRefs.goldBarsDialog);
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			
			break;
		case (int)gConstants.questCellTypes.kCTBucks:
			if (!cData.HasEnoughPartyBucks(cell.quantity))
			{
				NGUITools.SetActive(dlgRefs.blocker,true);
				NGUITools.SetActive(dlgRefs.bucksDialog,true);
				dlgRefs.countBucks.text = ((cell.quantity)- cMasterPrefs.Instance.Dollars).ToString();
				ActivateTween(dlgRefs.bucksDialog);
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			
			break;
		case (int)gConstants.questCellTypes.kCTPrizes:
			// Prize cells compare the held count of this prize id and colour in the start
			// collection against quantity.
			if (!cPrizeData.HasEnoughPrize(cardsTableId,cell.prizeId,cell.prizeColor,cell.quantity))
			{
				ShowNotEnoughDialog();
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			
			break;
		case (int)gConstants.questCellTypes.kCTCoinBoosts:
			// Boost cells need an upgrade level of at least quantity; for example, quantity 3 with
			// level 2 opens the star dialog.
			if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId) < cell.quantity)
			{
				ShowNotEnoughDialog();
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			break;
		case (int)gConstants.questCellTypes.kCTKarmaBoosts:
			if (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId) < cell.quantity)
			{
				ShowNotEnoughDialog();
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			break;
		case (int)gConstants.questCellTypes.kCTSpecialBoost:
			if (cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId) < cell.quantity)
			{
				ShowNotEnoughDialog();
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			break;
		case (int)gConstants.questCellTypes.kCTCoinsFew:
			// Compared directly with CoinScore; 5000 needed with 3200 held shows 1800 in the coin
			// dialog.
			if (cMasterPrefs.Instance.CoinScore < cell.quantity)
			{
				NGUITools.SetActive(dlgRefs.blocker,true);
				NGUITools.SetActive(dlgRefs.CoinDialog, true);
				dlgRefs.countCoins.text = ((cell.quantity )- cMasterPrefs.Instance.CoinScore).ToString();
				ActivateTween(dlgRefs.CoinDialog);
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			
			break;
		case (int)gConstants.questCellTypes.kCTDiamonds:
			if (cMasterPrefs.Instance.Diamonds < cell.quantity )
			{
				NGUITools.SetActive(dlgRefs.blocker, true);
				NGUITools.SetActive(dlgRefs.diamondDialog, true);
				// The shortfall is required minus held; for example, 40 required with 25 held
				// shows 15.
				dlgRefs.countDiamonds.text = (cell.quantity - cMasterPrefs.Instance.Diamonds).ToString();
				ActivateTween(dlgRefs.diamondDialog);
			}
			else
			{
				cQuestCard.RevealCell(cardsTableId);
			}
			
			break;
		// Unknown types only log, but the reveal fields and the zeroed camera mask set above are
		// left as they are.
		default:
			Debug.Log ("type not matched........."+cell.type);
			break;
		}
	}
	
	
	/// <summary>
	/// Shows the not enough dialog.
	/// Select The type of dialog to show based on the type of cell selected
	/// </summary>
	void ShowNotEnoughDialog()
	{
		// The blocker is turned on here for both dialog kinds.
		NGUITools.SetActive(dlgRefs.blocker,true);
		// Only prize and boost cells reach this method, so the else branch always means a boost
		// cell.
		if (cell.type == (int)gConstants.questCellTypes.kCTPrizes)
			ShowNotEnghPrizesDlg();
		else ShowNotEnghUpgradeDlg();
		
	}
	
	
	/// <summary>
	/// Shows the not engh prizes dialog.
	/// Show The Dialog and Prizes that maintains players stats 
	/// </summary>
	void ShowNotEnghPrizesDlg()
	{

		// Tiers above 4 use jungle sprites and resize them to their pixel size; lower tiers keep
		// the widget's current size.
		if (gSimulation.currentTier > 4)
		{
			dlgRefs.prize_img.spriteName = prizeCollectionJungle[cell.prizeId-1,cell.prizeColor];
			dlgRefs.prize_img.MakePixelPerfect();
		}
		else
		{
			dlgRefs.prize_img.spriteName = prizeCollection[cell.prizeId-1,cell.prizeColor];
		}

		// For example, 5 of a prize required with 2 held shows 3.
		dlgRefs.count.text = (cell.quantity - cPrizeData.GetCountForPrizeWithColor(cardsTableId,cell.prizeId,cell.prizeColor)).ToString();
		NGUITools.SetActive(dlgRefs.prizesDialog, true);
		ActivateTween(dlgRefs.prizesDialog);
	}
	
	
	/// <summary>
	/// Shows the not engh upgrade dialog.
	/// Show star dialog with players designated stats
	/// </summary>
	void ShowNotEnghUpgradeDlg()
	{
		// All star rows are hidden first so that only the row for this cell's quantity stays
		// visible.
		for (int i =0; i<dlgRefs.stars.Length;i++)
		{
			dlgRefs.stars[i].SetActive(false);
		}
		
		// quantity picks the row one-based, so quantity 3 shows stars[2]; 0 or a value above
		// stars.Length throws.
		dlgRefs.stars[cell.quantity-1].SetActive(true);
		
		// OnClick sends only the three boost types here, so one branch below always sets type,
		// sprite and count.
		UpgradeType type = UpgradeType.Chip;
		
		if (cell.type == (int)gConstants.questCellTypes.kCTCoinBoosts)
		{
			type = UpgradeType.Chip;
			dlgRefs.chip_img.spriteName = coinChips[cell.prizeId-1];
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,cell.prizeId)).ToString();
		}
		else if (cell.type == (int)gConstants.questCellTypes.kCTKarmaBoosts)
		{
			type = UpgradeType.Karma;
			dlgRefs.chip_img.spriteName = karmaChips[cell.prizeId - 1];
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Karma,cell.prizeId)).ToString();
		}
		
		else if(cell.type == (int)gConstants.questCellTypes.kCTSpecialBoost)
		{
			type = UpgradeType.Special;
			// A prizeId above 4 throws here because specialChips has four entries.
			dlgRefs.chip_img.spriteName = specialChips[cell.prizeId-1];
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Special,cell.prizeId)).ToString();
		}
		
		// The same row enabled above is restyled below.
		GameObject currentStar = dlgRefs.stars[cell.quantity-1];
		UISprite[] childStars = currentStar.GetComponentsInChildren<UISprite>(true);
		int starLevel = cUpgradesData.GetUpgradeLevel(type,cell.prizeId);
		for (int i=0;i<childStars.Length;i++)
			childStars[i].spriteName = "star";
		// Resets every sprite to "star" and then silvers indexes starLevel to quantity - 1; for
		// example, quantity 3 at level 1 silvers children 1 and 2 and leaves child 0.
		for (int i=starLevel-1;i<cell.quantity-1;i++)
		{
			childStars[i+1].spriteName = "silver_star_big";
			childStars[i+1].MakePixelPerfect();
		}
		
		// Passes the zero-based prize index, while the lookups above use the one-based prizeId.
		dlgRefs.upgradeNowClickScript.SetUpgradesSnapInfo(type,(cell.prizeId - 1) );
		
		string name = cData.GetNameStringForId(cell.prizeId-1,type);
		dlgRefs.upgradeName.text = name;
		
		dlgRefs.upgradesDialog.SetActive(true);
		ActivateTween(dlgRefs.upgradesDialog);
		
	}
	
	
	/// <summary>
	/// Activates the tween.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	void ActivateTween(GameObject target)
	{
		// Dialogs without a TweenScale appear without animation; Reset makes the tween replay from
		// its start on every open.
		TweenScale tween = target.GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.Reset();
			tween.Play(true);
		}
			
	}
}
