/*
 * Tests of the lab, the shop, store purchases and the event prize, driven through the shared
 * GameSession by text commands (click, wait, show, back) and checked against the game's static
 * data. The session is one game for the whole collection, so each test first sets the counts it
 * depends on (prizes of a colour, dollars, dialogs) instead of assuming a fresh state, and most
 * end with "back" to leave the screen they opened. Slot and TakeAll reach the lab's slot views and
 * the prize store directly, bypassing the UI.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("game")]
public class LabShopTests
{
	readonly GameSession game;
	public LabShopTests(GameSession game) { this.game = game; }

	/// <summary>
	/// Path prefix of the lab's UI objects; "show" prints lines as this path, the object name, ": "
	/// and its text, which is what the Contains checks match.
	/// </summary>
	const string Lab = "SceneCoinLab/UICoinLabReferences/";

	/// <summary>
	/// Chip ids are 1-based and the slot list is 0-based: Slot(3) reads coin_slot_set[2], the same
	/// slot whose "coin_slot_set2/btnResearch" the first test clicks for chip 3.
	/// </summary>
	static pSlotReferences Slot(int chipId) { return cCoinLab.refs.coin_slot_set[chipId - 1].GetComponent<pSlotReferences>(); }

	static void TakeAll(int prizeId, int color)
	{
		// Consumes exactly the current count, so the prize of that colour ends at 0 whatever
		// earlier tests left.
		cPrizeData.ConsumePrizeWithAmount(1, prizeId, color, cPrizeData.GetCountForPrizeWithColor(1, prizeId, color));
	}

	[Fact]
	public void TheLabStartsAResearchWithItsPrizesAndRefusesItWithout()
	{
		// Opens the lab and its coin upgrades; the wait lets the lab scene load before the second
		// click.
		game.Run("click eLabClick\nwait 1\nclick eCoinUpgradesClicked");
		mRecipe recipe = cData.GetRecipeForUpgrade(UpgradeType.Chip, 3, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 3));
		// With none of the first prize, the research must be refused.
		TakeAll(recipe.prize1, 0);
		game.Run("click " + Lab + "coin_slot_set2/btnResearch");
		Assert.Equal(0, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 3));
		Assert.True(cCoinLab.refs.dlgNeedRecipeRegular[0].activeSelf, "the lab asks for the prizes");
		game.Run("click eDialogClosed");

		// Each recipe prize goes in its own colour (0, 1, 2), matching the colours the counts are
		// read with.
		for (int i = 0; i < recipe.prize1Count; i++) cPrizeData.AddPrize(1, recipe.prize1, 0);
		for (int i = 0; i < recipe.prize2Count; i++) cPrizeData.AddPrize(1, recipe.prize2, 1);
		for (int i = 0; i < recipe.prize3Count; i++) cPrizeData.AddPrize(1, recipe.prize3, 2);
		// Taken after the additions, so the later check sees exactly prize2Count consumed even if
		// earlier tests left extra prizes of that colour.
		int prize2 = cPrizeData.GetCountForPrizeWithColor(1, recipe.prize2, 1);
		game.Run("click " + Lab + "coin_slot_set2/btnResearch");
		Assert.Equal(1, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 3));
		// The first prize was emptied and then topped up with exactly prize1Count, so starting the
		// research leaves 0.
		Assert.Equal(0, cPrizeData.GetCountForPrizeWithColor(1, recipe.prize1, 0));
		Assert.Equal(prize2 - recipe.prize2Count, cPrizeData.GetCountForPrizeWithColor(1, recipe.prize2, 1));
		Assert.True(Slot(3).btnSpeedUp.activeSelf, "the slot shows its research and the speed-up");
		game.Run("back");
	}

	[Fact]
	public void ASpeedUpFinishesTheResearchForItsBucks()
	{
		// Starts the research directly in the data, so the slot already shows its speed-up when
		// the lab opens.
		cUpgradesData.StartUpgradeResearch(UpgradeType.Chip, 4);
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4);
		// The speed-up price is indexed by the level being researched, one above the current
		// level.
		int cost = gEconomy.researchSpeedups[level + 1].dollars;
		// Three dollars over the price: a cost of 10 sets 13, and a successful speed-up leaves the
		// "dollars: 3" that "show" is checked for.
		cMasterPrefs.Instance.Dollars = cost + 3;
		game.Run("click eLabClick\nwait 1\nclick eCoinUpgradesClicked\nclick " + Lab + "coin_slot_set3/btnSpeedUp");
		Assert.Equal(level + 1, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4));
		Assert.Equal(0, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 4));
		Assert.Contains(Lab + "dollars: 3", game.Run("show"));
		game.Run("back");
	}

	[Fact]
	public void AnInstantUpgradeIsRefusedWithTooFewBucks()
	{
		int level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5);
		// One dollar short of the instant price, so the upgrade must be refused and the balance
		// left as it is.
		cMasterPrefs.Instance.Dollars = gEconomy.researchSpeedups[level + 1].instantCost - 1;
		game.Run("click eLabClick\nwait 1\nclick eCoinUpgradesClicked\nclick " + Lab + "coin_slot_set4/btnInstant");
		Assert.Equal(level, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5));
		Assert.Equal(gEconomy.researchSpeedups[level + 1].instantCost - 1, cMasterPrefs.Instance.Dollars);
		Assert.True(cCoinLab.refs.dlgNeedDollarsRegular[0].activeSelf, "the lab asks for bucks");
		game.Run("click eDialogClosed\nback");
	}

	[Fact]
	public void APrizeWonInPlayIsCountedInTheLab()
	{
		// Starts with no dialog open or queued from earlier tests.
		game.CloseDialogs();
		mRecipe recipe = cData.GetRecipeForUpgrade(UpgradeType.Karma, 1, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 1));
		TakeAll(recipe.prize1, 0);
		string label = Lab + "karma_slot_set0/lblCount1: ";
		// Before the prize is won the slot's first count reads "0/" followed by the amount the
		// recipe needs.
		Assert.Contains(label + "0/" + recipe.prize1Count, game.Run("click eLabClick\nwait 1\nclick eKarmaUpgradesClicked\nshow\nback"));

		// the prize pushed off the table's edge falls into the collector
		pInactiveReferences table = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
		// The prize lists are indexed by prize id minus one; the first entry of a list is taken as
		// the prize of colour 0.
		GameObject[][] prizes = { table.prizeOne, table.prizeTwo, table.prizeThree, table.prizeFour, table.prizeFive,
			table.prizeSix, table.prizeSeven, table.prizeEight, table.prizeNine, table.prizeTen };
		// Dropped at the same point where CollectEventPrize places the event prize, so that it
		// falls into the collector.
		UnityEngine.Object.Instantiate(prizes[recipe.prize1 - 1][0], new Vector3(-2.8f, 0f, 6.5f), Quaternion.identity);
		// One second of frames lets the prize fall and be counted.
		game.Run("wait 1");
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(1, recipe.prize1, 0));
		Assert.DoesNotContain(label + "0/", game.Run("click eLabClick\nwait 1\nclick eKarmaUpgradesClicked\nshow\nback"));
	}

	[Fact]
	public void TheShopsTabsShowTheirPricesAndTheCameraSnapsToTheBucks()
	{
		cMasterPrefs.Instance.PaidUserEventSent = false;
		string shop = game.Run("click eShopRedirect\nwait 1\nshow");
		Assert.Contains("SceneShop/UIShopReferences/coinsTabs1/priceLbl: $4.99", shop);
		Assert.Contains("SceneShop/UIShopReferences/coinsTabs1/percentageExtraLabel: 20% Extra", shop);
		Assert.Contains("SceneShop/UIShopReferences/goldBarsTabs0/percentageExtraLabel: 33% Extra", shop);
		// The shop's drag spring has to target the second tab's title height less 0.6.
		Assert.Equal(cShop.refs.tabTitles[1].transform.position.y - 0.6f, cShop.refs.dragComp.GetComponent<SpringPosition>().target.y);
		game.Run("back");
	}

	[Fact]
	public void AStorePurchaseFailsUnlessPaidAndAPaidOneAddsItsCoins()
	{
		int coins = cMasterPrefs.Instance.Coins;
		// No PayNextPurchase has been set, so this purchase must fail: the coins stay the same and
		// the error is shown.
		game.Run("click eBuyShopItem amount=50 itemType=coins");
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		AppstateHelper permanent = UnityEngine.GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
		Assert.True(permanent.purchaseTxtError.activeSelf, "the purchase error is shown");
		// Lets the next purchase go through, so the same click now adds its 50 coins.
		MSShopManager.PayNextPurchase();
		game.Run("click eBuyShopItem amount=50 itemType=coins");
		Assert.Equal(coins + 50, cMasterPrefs.Instance.Coins);
		Assert.Equal(50, cMasterPrefs.Instance.IapCoinsCount);
	}

	[Fact]
	public void APaidPurchaseIsRecordedAtTheGameServer()
	{
		// Binding to port 0 lets the system choose a free loopback port, which is read and
		// released so the GameServer can listen on it.
		TcpListener port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		string address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop();
		// The server keeps its data under the session's temporary folder.
		GameServer server = new GameServer(address, Path.Combine(game.DataFolder, "server-iap"));
		server.Start();
		string oldAddress = gSimulation.gameServerAddress;
		// The game posts purchases to this address until the finally block restores the old one.
		gSimulation.gameServerAddress = address;
		try
		{
			int goldBars = cMasterPrefs.Instance.GoldBars;
			MSShopManager.PayNextPurchase();
			game.Run("click eShopClick\nwait 1\nclick SceneShop/UIShopReferences/goldBarsTabs0/buyBtn");
			// The first gold-bar tab adds 200 gold bars.
			Assert.Equal(goldBars + 200, cMasterPrefs.Instance.GoldBars);
			DateTime end = DateTime.Now.AddSeconds(10);
			while (server.store.purchases.Count == 0 && DateTime.Now < end) game.Run("wait 0.1");
			Assert.Contains(server.store.purchases, p => p.Contains(" com.dorrovex.jungle.dozer.coin.story.google.gbars_d"));
		}
		finally
		{
			gSimulation.gameServerAddress = oldAddress;
			server.Stop();
			game.Run("back");
		}
	}

	[Fact]
	public void TheFreeShopSaysWhenNoVideoIsAvailable()
	{
		game.Run("click eShopClick\nwait 1\nclick eOpenOfferWall\nclick eWatchVideoClick");
		AppstateHelper permanent = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
		Assert.True(permanent.FreeShopAdsNotAvailableDlgGrp.activeSelf, "the no video dialog is shown");
		// The close event names the dialog and its blocker as arguments; the check after it
		// confirms the dialog was hidden.
		game.Run("click eFreeShopDlgClose freeShopDlg=FreeShopAdsNotAvailableDlgGrp FreeShopBlocker=freeShopDlgBlocker");
		Assert.False(permanent.FreeShopAdsNotAvailableDlgGrp.activeSelf);
		// One back leaves the free shop and the second leaves the shop, returning to the main
		// menu.
		game.Run("back\nback");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
	}

	[Fact]
	public void TheEventPrizeIsBankedAsCoinsOrAsGoldBars()
	{
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore;   // the coins pushed in meanwhile aside
		CollectEventPrize("coinsBtn");
		// The coin reward is 25 or 50; taking the score out of both readings cancels coins pushed
		// into the collector during the waits.
		Assert.Contains(cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore - coins, new[] { 25, 50 });
		int goldBars = cMasterPrefs.Instance.GoldBars;
		CollectEventPrize("goldBarsBtn");
		// The gold-bar reward is 10 or 20.
		Assert.Contains(cMasterPrefs.Instance.GoldBars - goldBars, new[] { 10, 20 });
	}

	// the event prize spawned on the table, pushed off its edge into the collector; the reward chosen in its
	// dialog and the dialog closed with its OK
	void CollectEventPrize(string button)
	{
		game.CloseDialogs();
		game.Run("click eSpawnEventReward");
		// Takes the last object tagged EventPrefab as the prize just spawned.
		GameObject prize = Engine.AllObjects().Last(g => g.tag == "EventPrefab");
		prize.transform.position = new Vector3(-2.8f, 0f, 6.5f);
		game.Run("wait 1");
		// Once the prize is collected, the event reward dialog must be the current one.
		Assert.Equal(mHudDialogs.DialogId.eventReward, cHudDialogs.currentDialogId);
		GameObject dialog = GameObject.Find("EventRewardDlg");
		Assert.True(dialog.GetComponent<cEventRewardBankDlg>().rewardSelectUI.activeSelf, "the dialog offers coins or gold bars");
		// Picks the reward, confirms, and waits so the dialog can close.
		game.Run("click " + button + "\nclick okBtn\nwait 1");
		Assert.False(dialog.activeSelf);
		// No dialog may stay busy, so the next call starts from a clear HUD.
		Assert.False(cHudDialogs.dialogBusy);
	}
}
