/*
 * Covers the slot machine and the prize cabinet. The slot tests fill the three static reel strips
 * with one symbol, so a spin's result is fixed; they check the gold bar cost and the diamond
 * payout, and copy the saved strips back in finally. The cabinet tests add or consume prizes in
 * cPrizeData, open the cabinet, and click sell buttons by the scene path that Slot builds. They
 * then compare counts, bucks and shown labels, and a prize that a locked quest cell still needs
 * must ask before it is sold.
 */
using System;
using System.Linq;
using Xunit;

[Collection("game")]
public class SlotCabinetTests
{
	readonly GameSession game;
	public SlotCabinetTests(GameSession game) { this.game = game; }

	[Fact]
	public void ASpinStopsTheReelsAndPaysWhatTheLineShows()
	{
		game.CloseDialogs();
		string[][] strips = { cSlot.reelItems_1, cSlot.reelItems_2, cSlot.reelItems_3 };
		// The strips are cSlot's own arrays, changed in place, so copies are kept and written back
		// with CopyTo into those same arrays.
		string[][] saved = strips.Select(s => (string[])s.Clone()).ToArray();
		// Every stop on every reel shows waterMelon, so any spin lands on a line of three.
		foreach (string[] strip in strips) Array.Fill(strip, "waterMelon");
		// Ten bars pay for the spin and leave 0, and the melon line must add 5 diamonds.
		cMasterPrefs.Instance.GoldBars = 10;
		int diamonds = cMasterPrefs.Instance.Diamonds;
		try
		{
			// Six seconds let the reels stop before isSpinning is read.
			game.Run("click eSlotMachineClick\nwait 1\nclick eSpinSlotMachineClick type=btn\nwait 6");
			Assert.False(cSlot.isSpinning);
			Assert.Equal(0, cMasterPrefs.Instance.GoldBars);
			Assert.Equal(diamonds + 5, cMasterPrefs.Instance.Diamonds);
			game.Run("click eSlotCloseClicked\nwait 1");
			Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		}
		finally { for (int i = 0; i < strips.Length; i++) saved[i].CopyTo(strips[i], 0); }
	}

	[Fact]
	public void ASpinWithTooFewGoldBarsAsksForMoreAndTakesNothing()
	{
		game.CloseDialogs();
		// Five bars are too few for a spin, so the more-gold-bars dialog opens, the reels stay
		// still and the 5 bars remain.
		cMasterPrefs.Instance.GoldBars = 5;
		game.Run("click eSlotMachineClick\nwait 1\nclick eSpinSlotMachineClick type=btn");
		Assert.True(cSlot.slotRefs.moreGoldBarDlg.activeSelf);
		Assert.False(cSlot.isSpinning);
		Assert.Equal(5, cMasterPrefs.Instance.GoldBars);
		game.Run("click eMoreGoldBarsDialogClose\nclick eSlotCloseClicked\nwait 1");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
	}

	// the shelf of the player's table: slot i holds prize i+1
	static string Slot(int prizeId) { return "ScenePrizeCabinet/UIPrizeCabinetReferences/" + (cMasterPrefs.Instance.TableId == 0 ? "slots" : "Vodooslots") + (prizeId - 1); }

	[Fact]
	public void TheCabinetShowsThePrizesHeldOnTheirSlots()
	{
		game.CloseDialogs();
		int table = cMasterPrefs.Instance.TableId;
		// Adding a red 7 (color 2) gives the shelf something to show; each label check ends in a
		// newline so that, for instance, 1 cannot match 12.
		cPrizeData.AddPrize(table, 7, 2);
		string screen = game.Run("click ePrizeCabinetClick\nwait 1\nshow\nclick ePCCloseClicked\nwait 1");
		Assert.Contains(Slot(7) + "/countRed: " + cPrizeData.GetCountForPrizeWithColor(table, 7, 2) + "\n", screen);
		Assert.Contains(Slot(7) + "/countYellow: " + cPrizeData.GetCountForPrizeWithColor(table, 7, 0) + "\n", screen);
	}

	[Fact]
	public void ASaleOfAPrizeNoQuestNeedsPaysItsValueAndLowersTheCount()
	{
		game.CloseDialogs();
		int table = cMasterPrefs.Instance.TableId;
		cPrizeData.AddPrize(table, 1, 1);   // no quest card asks for a blue candy
		int count = cPrizeData.GetCountForPrizeWithColor(table, 1, 1), bucks = cMasterPrefs.Instance.Dollars;
		string screen = game.Run("click ePrizeCabinetClick\nwait 1\nclick " + Slot(1) + "/btnSellBlue\nwait 1\nshow\nclick ePCCloseClicked\nwait 1");
		Assert.Equal(count - 1, cPrizeData.GetCountForPrizeWithColor(table, 1, 1));
		// The sale pays that prize's Bucks from the current table's list: ocean for table 0,
		// jungle otherwise.
		Assert.Equal(bucks + (table == 0 ? gEconomy.prizeValuesOcean : gEconomy.prizeValuesJungle)["1"].Bucks, cMasterPrefs.Instance.Dollars);
		Assert.Contains(Slot(1) + "/countBlue: " + (count - 1) + "\n", screen);
	}

	[Fact]
	public void APrizeAQuestNeedsAsksBeforeItIsSoldAndOneHeldBeyondTheCellDoesNot()
	{
		game.CloseDialogs();
		int table = cMasterPrefs.Instance.TableId, card = cQuestData.GetCurrentCardInProgressId(table);
		// Picks the first still-locked prize cell of this table's card in progress.
		mQuestCell cell = gEconomy.questCardsList[card].cellsList
			.Where((c, i) => c.type == (int)gConstants.questCellTypes.kCTPrizes && cQuestData.IsCellLocked(card, i)).First();
		Func<int> count = () => cPrizeData.GetCountForPrizeWithColor(table, cell.prizeId, cell.prizeColor);
		while (count() < cell.quantity) cPrizeData.AddPrize(table, cell.prizeId, cell.prizeColor);
		// The count is raised to the cell's quantity and any surplus consumed, so the held count
		// equals what the cell needs.
		cPrizeData.ConsumePrizeWithAmount(table, cell.prizeId, cell.prizeColor, count() - cell.quantity);
		// Color index 0, 1 and 2 map to Yellow, Blue and Red in the button and label names.
		string colour = new[] { "Yellow", "Blue", "Red" }[cell.prizeColor], sell = "click " + Slot(cell.prizeId) + "/btnSell" + colour + "\nwait 1";
		string screen = game.Run("click ePrizeCabinetClick\nwait 1\n" + sell + "\nshow");
		// Display names by prize id, with id 1 at index 0.
		string[] names = { "Candy", "Puppy", "Boom Box", "Chocolates", "Penguin", "Clock", "Panda", "Car", "Monkey", "Jester" };
		Assert.Contains("sellDialog/dlgPrizeName: " + names[cell.prizeId - 1] + "\n", screen);
		// While held equals needed, the sell click only opens sellDialog and sells nothing; yes
		// then sells one.
		Assert.Equal(cell.quantity, count());
		screen = game.Run("click yesBtn\nwait 1\nshow");
		Assert.False(cPrizeCabinet.pcRefs.sellDialog.activeSelf);
		Assert.Equal(cell.quantity - 1, count());
		Assert.Contains(Slot(cell.prizeId) + "/count" + colour + ": " + (cell.quantity - 1) + "\n", screen);
		// Two more leave the held count one above the quantity.
		cPrizeData.AddPrize(table, cell.prizeId, cell.prizeColor);
		cPrizeData.AddPrize(table, cell.prizeId, cell.prizeColor);
		game.Run(sell);   // one more than the cell asks: sold at once
		Assert.False(cPrizeCabinet.pcRefs.sellDialog.activeSelf);
		Assert.Equal(cell.quantity, count());
		game.Run("click ePCCloseClicked\nwait 1");
	}

	[Fact]
	public void OnTheJungleTableAPrizeTheJungleCardNeedsAsksBeforeItIsSold()
	{
		game.CloseDialogs();
		cMasterPrefs.Instance.QuestCards = cQuestData.NewCards();   // the ocean's card 1 needs no yellow clock
		game.Run("click eQuestClicked\nwait 1\nclick Island_Jungle_Castle\nwait 1");
		try
		{
			mQuestCell cell = gEconomy.questCardsList[5].cellsList[0];   // the Pigme card's first cell: two yellow clocks
			Func<int> count = () => cPrizeData.GetCountForPrizeWithColor(1, cell.prizeId, cell.prizeColor);
			while (count() < cell.quantity) cPrizeData.AddPrize(1, cell.prizeId, cell.prizeColor);
			cPrizeData.ConsumePrizeWithAmount(1, cell.prizeId, cell.prizeColor, count() - cell.quantity);
			// On table 1 the Pigme card needs these prizes, so sell must open the dialog and keep
			// the count.
			game.Run("click ePrizeCabinetClick\nwait 1\nclick " + Slot(cell.prizeId) + "/btnSellYellow\nwait 1");
			Assert.True(cPrizeCabinet.pcRefs.sellDialog.activeSelf);
			Assert.Equal(cell.quantity, count());
			game.Run("click ePCCloseClicked\nwait 1");
		}
		finally
		{
			cMasterPrefs.Instance.TableId = 0;
			cUI.ForceLoadMainScene();
		}
		game.Run("wait 1");
	}
}
