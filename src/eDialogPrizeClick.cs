/*
 * Dialog button that sends the player from a quest card to where the missing item can be found.
 * CoinScore buys a bronze key in place. The other types set the quest as the return target and
 * then open the prize cabinet, coin lab or slot machine.
 */
using UnityEngine;

public class eDialogPrizeClick : MonoBehaviour
{
	/// <summary>
	/// Stores the coin lab tab and item id. Only the chip branch of OnClick reads them.
	/// </summary>
	public void SetUpgradesSnapInfo(UpgradeType tab_, int id)
	{
		this.snapTab = tab_;
		this.idToSnap = id;
	}

	public void OnClick()
	{
		// Stays on the quest card: it hides the coin dialog and its blocker, logs analytics, buys
		// a bronze key and refreshes the card's labels.
		if (this.type == eDialogPrizeClick.PrizeType.CoinScore)
		{
			pQuestDialogReferences dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
			NGUITools.SetActive(dlgRefs.CoinDialog, false);
			NGUITools.SetActive(dlgRefs.blocker, false);
			cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);
			cUI.sender = cUI.UI.questCard;
			cAnalyticsInterface.BankOpen();
			int key = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cQuestCard.cellRevealedId - 1].key;
			cShop.BuyBronzeKey();
			cQuestCard.RefreshLabels();
		}
		else
		{
			// Setting the redirect before SetUI lets closing the next screen return to the quest.
			cUI.redirectOnCloseUI = cUI.UI.quest;
			gSimulation.isRedirectedToQuest = true;
			cUI.sender = cUI.UI.questCard;
			if (this.type == eDialogPrizeClick.PrizeType.prize)
			{
				cUI.SetUI(cUI.UI.prizeCabinet);
				return;
			}
			if (this.type == eDialogPrizeClick.PrizeType.chip)
			{
				cCoinLab.SetTabToOpen(this.snapTab, this.idToSnap);
				cUI.SetUI(cUI.UI.coinLab);
				return;
			}
			if (this.type == eDialogPrizeClick.PrizeType.Diamond)
			{
				cUI.SetUI(cUI.UI.slotMachine);
			}
		}
	}

	public eDialogPrizeClick.PrizeType type;

	private UpgradeType snapTab;

	private int idToSnap;

	public enum PrizeType
	{
		prize,
		chip,
		Diamond,
		CoinScore
	}
}
