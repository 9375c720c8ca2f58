/*
 * OK button shared by quest dialogs. It acts according to its parent's tag: the bucks dialog leads
 * to the shop, the keys dialog is hidden in place, and any other dialog goes to
 * cQuest.CloseQuestDialog.
 */
using UnityEngine;

public class eQuestDialogOkClick : MonoBehaviour
{
	public void Start()
	{
		// Cached in Start, so OnClick relies on Start having run first.
		this.dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
	}

	private void OnClick()
	{
		// Set before branching, so every path restores jigsaw camera events to the UIQuest layer.
		cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
		if (this.gameObject.transform.parent.gameObject.CompareTag("bucksDialog"))
		{
			// Closes the quest and opens the shop at the chosen tab. The redirect makes closing
			// the shop return to the quest.
			cQuest.OnClose();
			cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);
			cUI.redirectOnCloseUI = cUI.UI.quest;
			gSimulation.isRedirectedToQuest = true;
			cShop.SetCameraSnap(this.shopCameraSnap);
			cUI.SetUI(cUI.UI.shop);
			return;
		}
		if (this.gameObject.transform.parent.gameObject.CompareTag("keysDialog"))
		{
			NGUITools.SetActive(this.dlgRefs.prizesDialog, false);
			NGUITools.SetActive(this.dlgRefs.upgradesDialog, false);
			NGUITools.SetActive(this.dlgRefs.blocker, false);
			cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);
			cUI.sender = cUI.UI.questCard;
			cAnalyticsInterface.BankOpen();
			int key = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cQuestCard.cellRevealedId - 1].key;
			cQuestCard.RefreshLabels();
			return;
		}
		cQuest.CloseQuestDialog(this.gameObject);
	}

	private pQuestDialogReferences dlgRefs;

	/// <summary>
	/// The default none is passed to cShop.SetCameraSnap unless the inspector sets a tab.
	/// </summary>
	public ShopCameraSnapTabs shopCameraSnap = ShopCameraSnapTabs.none;
}
