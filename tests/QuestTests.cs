/*
 * Covers the quest screen: opening island cards from the table, paying card cells, revealing a
 * card and moving to the jungle table. Each test starts from cQuestData.NewCards() or edits
 * QuestCards directly, then drives the quest scene with game.Run clicks, adding waits for its
 * transitions. Every test leaves through the card and quest back buttons, or reloads the main
 * scene, so the next test in the shared session starts on the main table.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class QuestTests
{
	readonly GameSession game;
	public QuestTests(GameSession game) { this.game = game; }

	/// <summary>A new player's quest cards; the quest screen opened from the table and the Pigme card from its island.</summary>
	void OpenPigmeCard()
	{
		game.CloseDialogs();
		// Fresh cards mean no cell is paid and no card is revealed, so the tiers and costs below
		// are a new player's.
		cMasterPrefs.Instance.QuestCards = cQuestData.NewCards();
		game.Run("click eQuestClicked\nwait 1\nclick Island_Pigme\nwait 1");
	}

	static pQuestDialogReferences Dialogs() { return GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>(); }

	[Fact]
	public void AnIslandOpensItsCardAndALockedIslandSaysSo()
	{
		OpenPigmeCard();
		Assert.Equal(5, gSimulation.currentTier);
		// cell6's label shows the player's bucks over the cell's cost of 15.
		Assert.Contains("Pigme(Clone)/cell6/costLabel: " + cMasterPrefs.Instance.Dollars + "/15", game.Run("show"));
		// Angry Monkey is still locked: it opens lockedIslandDialog and currentTier stays 5.
		game.Run("click backBtnCard\nclick Island_Angry_Monkey");
		Assert.True(Dialogs().lockedIslandDialog.activeSelf);
		Assert.Equal(5, gSimulation.currentTier);
		game.Run("click btnClose\nclick backBtnQuest");
		Assert.Null(GameObject.Find("SceneQuest"));
	}

	[Fact]
	public void ACellIsPaidWhenThePlayerHasEnoughAndRefusedWithWhatIsMissing()
	{
		OpenPigmeCard();
		cMasterPrefs.Instance.Dollars = 20;
		// Cell names count from 1 and IsCellLocked from 0, so cell6 is index 5; its 15 bucks take
		// 20 down to 5, with 1.1 s for the paying step.
		game.Run("click cell6\nwait 1.1");
		Assert.Equal(5, cMasterPrefs.Instance.Dollars);
		Assert.False(cQuestData.IsCellLocked(5, 5));
		cMasterPrefs.Instance.Diamonds = 5;
		cMasterPrefs.Instance.CoinScore = 1000;
		game.Run("click cell7");   // 250 diamonds, not coin score
		Assert.Equal(5, cMasterPrefs.Instance.Diamonds);
		Assert.True(cQuestData.IsCellLocked(5, 6));
		// A refusal shows what is missing: 250 needed minus 5 held gives 245.
		Assert.Contains("diamondDialog/countDiamonds: 245", game.Run("show"));
		game.Run("click btnClose\nclick backBtnCard\nclick backBtnQuest");
	}

	[Fact]
	public void TheTwelfthCellRevealsTheCardAndUnlocksTheNextIsland()
	{
		OpenPigmeCard();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// The balances match the card's costs, so paying all twelve cells leaves bucks, bars and
		// diamonds at 0, and CoinScore stays 1.
		prefs.Dollars = 15; prefs.GoldBars = 25; prefs.Diamonds = 250; prefs.CoinScore = 1;
		// The chip 3 and karma 3 levels are saved, set to 1 while the cells are paid, and restored
		// after the clicks.
		int chip = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 3), karma = cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 3);
		cUpgradesData.GetUpgrade(UpgradeType.Chip, 3).upgradelevel = 1;
		cUpgradesData.GetUpgrade(UpgradeType.Karma, 3).upgradelevel = 1;
		// the prizes the card takes
		foreach (mQuestCell cell in gEconomy.questCardsList[5].cellsList)
			for (int n = 0; cell.type == 3 && n < cell.quantity; n++) cPrizeData.AddPrize(1, cell.prizeId, cell.prizeColor);
		// Cells are clicked 1 to 12 in order, each followed by 1.1 s for its paying step.
		for (int cell = 1; cell <= 12; cell++) game.Run("click cell" + cell + "\nwait 1.1");
		cUpgradesData.GetUpgrade(UpgradeType.Chip, 3).upgradelevel = chip;
		cUpgradesData.GetUpgrade(UpgradeType.Karma, 3).upgradelevel = karma;
		Assert.True(cQuestData.IsCardRevealed(5));
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { prefs.Dollars, prefs.GoldBars, prefs.Diamonds, prefs.CoinScore });
		Assert.True(cFireworks.isQuestFireWork);
		Assert.Contains("Pigme(Clone)/congratsText: Your Pigmies will now shoot\n umbrellas.", game.Run("show"));
		game.Run("click backBtnCard\nclick Island_Angry_Monkey\nwait 1");
		Assert.Equal(6, gSimulation.currentTier);
		Assert.False(Dialogs().lockedIslandDialog.activeSelf);
		game.Run("click backBtnCard\nclick backBtnQuest");
	}

	[Fact]
	public void TheSecondCardsRevealSaysTheJungleTableIsUnlocked()
	{
		game.CloseDialogs();
		cMasterPrefs.Instance.QuestCards = cQuestData.NewCards();
		// Cells 0 to 10 of card 2 are marked paid, so cell12 is the one left; with
		// isRedirectedToQuest set, the quest button leads straight to that card.
		for (int cell = 0; cell < 11; cell++) cMasterPrefs.Instance.QuestCards[2].cellsStateList[cell] = true;
		cMasterPrefs.Instance.CoinScore = 1;
		gSimulation.currentTier = 2;
		gSimulation.isRedirectedToQuest = true;
		game.Run("click eQuestClicked\nwait 1\nclick cell12\nwait 1.1");
		Assert.True(cQuestData.IsCardRevealed(2));
		Assert.True(Dialogs().jungleUnlockedDialog.activeSelf);
		game.Run("click btnClose\nclick backBtnCard\nclick backBtnQuest");
	}

	[Fact]
	public void TheJungleCastleSwitchesThePlayTableWithItsSavedCoins()
	{
		game.CloseDialogs();
		// The jungle karma slot is PIGME and the saved jungle table holds one Basic coin, so the
		// HUD sprite and the single jungle item can be checked after the switch.
		cMasterPrefs.Instance.KarmaTypes[1] = (int)cTable.eJungleKarma.PIGME;
		cMasterPrefs.Instance.JungleTableItems = new System.Collections.Generic.List<mTableItemState> { new mTableItemState { prefabName = "Basic", px = -3f, py = -0.6f, pz = 2f } };
		int oceanItems = gSimulation.tableItems_Ocean.Count(i => i.instance != null), tier = gSimulation.currentTier;
		try
		{
			// Pigme is opened and left first; the castle then switches tables, and currentTier
			// must return to its value from before the Pigme card.
			game.Run("click eQuestClicked\nwait 1\nclick Island_Pigme\nwait 1\nclick backBtnCard\nwait 1\nclick Island_Jungle_Castle\nwait 1");
			Assert.Equal(tier, gSimulation.currentTier);   // the tier before the Pigme card
			Assert.Equal(1, cMasterPrefs.Instance.TableId);
			Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
			Assert.Null(GameObject.Find("SceneQuest"));
			Assert.StartsWith("pigme_", cHud.refs.type_img.spriteName);   // the jungle table's karma
			Assert.Single(gSimulation.tableItems_Jungle);
			Assert.Empty(gSimulation.tableItems_Ocean);
			Assert.Equal(oceanItems, cMasterPrefs.Instance.OceanTableItems.Count);   // the ocean table is kept for its return
		}
		finally
		{
			cMasterPrefs.Instance.TableId = 0;
			cUI.ForceLoadMainScene();
		}
		game.Run("wait 1");
	}
}
