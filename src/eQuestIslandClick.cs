/*
 * Click handler for quest map islands that tells taps from drags. OnPress(true) clears
 * shouldIgnoreTouch and any OnDrag sets it, so a click that ends a drag is ignored. Each island
 * after the first needs the previous island's card revealed. An island click saves the current
 * tier in previousTier, switches to the island's tier and loads its card prefab. The jungle castle
 * returns to the main menu on table 1 through OpenMainMenu.
 */
using System;
using UnityEngine;

public class eQuestIslandClick : MonoBehaviour
{
	private void OnDrag(Vector2 delta)
	{
		this.shouldIgnoreTouch = true;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.shouldIgnoreTouch = false;
		}
	}

	public void OnClick()
	{
		DebugUtility.Debug.Log("I m on clicks");
		if (this.shouldIgnoreTouch)
		{
			return;
		}
		// Disabled before the switch to block double clicks while the card loads. Each locked
		// branch turns it back on so the player can try again.
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		switch (this.gameObject.name)
		{
		case "Island_Pigme":
			gSimulation.currentQuestIsland = 7;
			// Saving the tier lets OpenMainMenu restore it when leaving the quest map.
			gSimulation.previousTier = gSimulation.currentTier;
			gSimulation.currentTier = gSimulation.pigmyTier;
			eQuestIslandClick.LoadCard("Pigme");
			break;
		case "Island_Angry_Monkey":
			// Islands unlock in a chain: Pigme is always open, and each later one needs the
			// previous island's tier card revealed.
			if (!cQuestData.IsCardRevealed(gSimulation.pigmyTier))
			{
				cQuest.showISlandLockedDialog();
				base.gameObject.GetComponent<BoxCollider>().enabled = true;
				return;
			}
			gSimulation.currentQuestIsland = 8;
			gSimulation.previousTier = gSimulation.currentTier;
			gSimulation.currentTier = gSimulation.angryMonkeyTier;
			eQuestIslandClick.LoadCard("AngryMonkey");
			break;
		case "Island_Fence":
			if (!cQuestData.IsCardRevealed(gSimulation.angryMonkeyTier))
			{
				cQuest.showISlandLockedDialog();
				base.gameObject.GetComponent<BoxCollider>().enabled = true;
				return;
			}
			gSimulation.currentQuestIsland = 9;
			gSimulation.previousTier = gSimulation.currentTier;
			gSimulation.currentTier = gSimulation.fenceTier;
			eQuestIslandClick.LoadCard("Fence");
			break;
		case "Island_Spirit":
			if (!cQuestData.IsCardRevealed(gSimulation.fenceTier))
			{
				cQuest.showISlandLockedDialog();
				base.gameObject.GetComponent<BoxCollider>().enabled = true;
				return;
			}
			gSimulation.currentQuestIsland = 10;
			gSimulation.previousTier = gSimulation.currentTier;
			gSimulation.currentTier = gSimulation.spirtTier;
			eQuestIslandClick.LoadCard("Spirt");
			break;
		case "Island_Jungle_Castle":
			this.OpenMainMenu(1);
			DebugUtility.Debug.Log("jungle castle clicked...");
			break;
		}
	}

	private void OpenMainMenu(int newTableId)
	{
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		gSimulation.isMenuRedirected = false;
		// If the table id changes, the current table's items are written to prefs before the new
		// id is stored.
		bool tableChanged = cMasterPrefs.Instance.TableId != newTableId;
		if (tableChanged) cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		cMasterPrefs.Instance.TableId = newTableId;
		gSimulation.currentQuestIsland = 0;
		// Restores the tier saved before an island was entered.
		gSimulation.currentTier = gSimulation.previousTier;
		cQuest.OnClose();
		if (tableChanged) cUI.ForceLoadMainScene(); // the table scene anew, with that table's coins and music
		else cUI.SetUI(cUI.UI.mainMenu);
	}

	/// <summary>
	/// Sets questCard as the active UI before instantiating the named card prefab and the shared
	/// bottom bar from Resources. It then hands both to cQuestCard.OnOpen.
	/// </summary>
	public static void LoadCard(string cardPrefab = "cannon")
	{
		cUI.activeId = cUI.UI.questCard;
		GameObject card = global::UnityEngine.Object.Instantiate(Resources.Load(cardPrefab)) as GameObject;
		GameObject bottomBar = global::UnityEngine.Object.Instantiate(Resources.Load("QuestCardBottomBar")) as GameObject;
		cQuestCard.OnOpen(card, bottomBar);
	}

	private bool IsJungleTableUnlocked()
	{
		// Returns true only when both card 1 and card 2 are revealed.
		return cQuestData.IsCardRevealed(1) && cQuestData.IsCardRevealed(2);
	}

	/// <summary>
	/// Set by OnDrag and cleared on press, so it is true only if the current touch has moved.
	/// </summary>
	private bool shouldIgnoreTouch;
}
