/*
 * Plays the running game through a shared GameSession: each test sets a few static fields on
 * gSimulation, cMasterPrefs.Instance or the karma tables, runs a newline-separated script of tap,
 * wait, click and show commands through game.Run, then asserts on those singletons and on the
 * label dump that show returns. Every class in the "game" collection gets the same session, and
 * xUnit runs a collection's tests one at a time, so state a test changes carries into the next.
 * For that reason, tests that switch table, chip level, karma type or linked id set it back at
 * their end, often in a finally block.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class PlayTests
{
	/// <summary>
	/// The session is the collection fixture that xUnit passes to the constructor; the tests hold
	/// no other instance state.
	/// </summary>
	readonly GameSession game;
	public PlayTests(GameSession game) { this.game = game; }

	[Fact]
	public void ATapOnTheDropZoneDropsACoinAndThePushedCoinsArePaid()
	{
		game.CloseDialogs();
		// Both counters are set to known values before the tap, so one tap with limiterCount at 5
		// must leave 4.
		gSimulation.regenTimer = 1000;
		// The drop is measured on Coins minus CoinScore, while CoinScore is kept on its own to
		// check the collector's payout after the wait.
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore, score = cMasterPrefs.Instance.CoinScore;
		gSimulation.limiterCount = 5;
		game.Run("tap 282 198");
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore);
		Assert.Equal(4, gSimulation.limiterCount);
		// The dropped coin shows up as a Basic item in the ocean list with a live instance at z
		// below -1.
		Assert.Contains(gSimulation.tableItems_Ocean, i => i.prefabName == "Basic" && i.instance != null && i.instance.transform.position.z < -1f);
		// Thirty seconds of play give the dozer time to push coins off the front into the
		// collector.
		game.Run("wait 30");
		Assert.True(cMasterPrefs.Instance.CoinScore > score, "the dozer pushes coins into the collector");
	}

	[Fact]
	public void TheLimiterStopsTheSixthTapAndATapOutsideTheDropZoneDropsNothing()
	{
		gSimulation.regenTimer = 1000;
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore;
		gSimulation.limiterCount = 5;
		// One tap lands outside the drop point, then six land on it with limiterCount at 5; only
		// five coins may go, so the count falls by 5 and the limiter ends at 0.
		game.Run("tap 1200 700\ntap 282 198\ntap 282 198\ntap 282 198\ntap 282 198\ntap 282 198\ntap 282 198");
		Assert.Equal(coins - 5, cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore);
		Assert.Equal(0, gSimulation.limiterCount);
	}

	[Fact]
	public void WithNoCoinsATapShowsTheNeedCoinsDialog()
	{
		game.CloseDialogs();
		gSimulation.regenTimer = 1000;
		// Coins is saved so it can be restored at the end, and the item count so the check can
		// show that the tap added nothing.
		int coins = cMasterPrefs.Instance.Coins, items = gSimulation.tableItems_Ocean.Count;
		cMasterPrefs.Instance.Coins = 0;
		gSimulation.limiterCount = 5;
		game.Run("tap 282 198");
		Assert.Equal(mHudDialogs.DialogId.needCoins, cHudDialogs.currentDialogId);
		Assert.Equal(items, gSimulation.tableItems_Ocean.Count);
		// Cancel must clear dialogBusy; Coins is restored afterwards because the singleton
		// outlives this test.
		game.Run("click eHudDialogCancel");
		Assert.False(cHudDialogs.dialogBusy);
		cMasterPrefs.Instance.Coins = coins;
	}

	/// <summary>Puts one of that kind past the table's front edge, from where it falls into the collector.</summary>
	static void OverTheEdge(GameObject prefab, float x)
	{
		// Only x varies between calls; callers space their items 1.5 apart so each falls on its
		// own.
		cSpawner.DoSpawn(prefab, new Vector3(x, -0.4f, 7.5f), Quaternion.identity);
	}

	[Fact]
	public void WhatFallsIntoTheCollectorPaysByItsKindAndAPotionOrPrizeIsBankedOnce()
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		// Every balance is read before the spawns, so each kind's payout can be checked as a
		// difference.
		int bars = prefs.GoldBars, bucks = prefs.Dollars, tokens = prefs.SpinTokens, potions = prefs.InstantKarmaCount;
		// This counts prize 1 of color 0 on table 0, which prizeOne[0] is expected to add once.
		int prizes = cPrizeData.GetCountForPrizeWithColor(0, 1, 0);
		pInactiveReferences refs = cSpawner.coinRefData;
		OverTheEdge(refs.coinTypeBonus, -6f);
		OverTheEdge(refs.coinTypePremium, -4.5f);
		OverTheEdge(refs.spinToken, -3f);
		OverTheEdge(refs.potion, -1.5f);
		OverTheEdge(refs.prizeOne[0], 0f);
		game.Run("wait 3");
		Assert.Equal(bars + 1, prefs.GoldBars);
		// Dollars must rise by 1 plus the Bucks listed under "1" in prizeValuesOcean, so the prize
		// both pays bucks and is banked.
		Assert.Equal(bucks + 1 + gEconomy.prizeValuesOcean["1"].Bucks, prefs.Dollars);
		Assert.Equal(tokens + 1, prefs.SpinTokens);
		Assert.Equal(potions + 1, prefs.InstantKarmaCount);
		Assert.Equal(prizes + 1, cPrizeData.GetCountForPrizeWithColor(0, 1, 0));
	}

	[Fact]
	public void AnXPCoinPastTheNextLevelsThresholdLevelsUpAndTheDialogsRewardsSpawn()
	{
		game.CloseDialogs();
		int level = cMasterPrefs.Instance.Level;
		// XP is put one below the next level's exp, so a single XP coin crosses it; e.g. with
		// levels[level + 1].exp at 1000, XP starts at 999.
		cMasterPrefs.Instance.XP = gEconomy.levels[level + 1].exp - 1;
		OverTheEdge(cSpawner.coinRefData.coinTypeXP, -3f);
		// The show text is searched below for the level-up label carrying the new level.
		string screen = game.Run("wait 3\nshow");
		Assert.Equal(level + 1, cMasterPrefs.Instance.Level);
		Assert.Equal(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		Assert.Contains("dlgLevelUpGroup/lblLevel: " + (level + 1), screen);
		int items = gSimulation.tableItems_Ocean.Count;
		game.Run("click eHudDialogOk");
		// Accepting the level-up dialog spawns its rewards, which makes the ocean list exactly two
		// longer.
		Assert.Equal(items + 2, gSimulation.tableItems_Ocean.Count);
		Assert.False(cHudDialogs.dialogBusy);
	}

	/// <summary>Fills the table's karma for that power and taps the karma button; waits while a power is on and
	/// returns how far the dozer went meanwhile.</summary>
	float RunKarmaPower(int type)
	{
		// Type and fill are set on the current table before the click, so the karma button finds a
		// full bar of that power.
		cTableCurrentKarmas.SetKarmaTypeForCurrentTable(type);
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(gEconomy.generalSettings.maxKarma);
		game.Run("click eKarmaClicked");
		Assert.True(cHud.isPowerUpActive(), "power " + type + " is on");
		float furthest = 0f;
		// Polls in 0.1 s steps, at most 300 times (30 s of play), and stops once the power ends;
		// furthest keeps the dozer's largest z seen.
		for (int i = 0; i < 300 && cHud.isPowerUpActive(); i++)
		{
			game.Run("wait 0.1");
			furthest = Math.Max(furthest, cTable.dozer.transform.position.z);
		}
		// A power still running after 300 steps fails here rather than hanging, and gameCrshed
		// catches an exception thrown during the power.
		Assert.False(cHud.isPowerUpActive(), "power " + type + " ends");
		Assert.False(AppstateHelper.gameCrshed, "power " + type + " runs without a throw");
		return furthest;
	}

	/// <summary>The ocean table with its coin shield power, as the game starts.</summary>
	static void BackToTheOceanShield()
	{
		cMasterPrefs.Instance.TableId = 0;
		// Karma type 1 with an empty bar on table 0; typeName is made active again before SetKarma
		// refreshes the HUD.
		cTableCurrentKarmas.SetKarmaTypeForCurrentTable(1);
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(0f);
		cHud.refs.typeName.gameObject.SetActive(true);
		cHud.SetKarma();
	}

	[Fact]
	public void EachOceanKarmaPowerRunsToItsEndAndTheMegaDozerPushesPastTheDozersReach()
	{
		game.CloseDialogs();
		// Powers 1, 2, 4 and 5 only have to end, while power 3 must also carry the dozer more than
		// 0.5 past dozerMaxPos.
		foreach (int type in new[] { 1, 2, 4, 5 }) RunKarmaPower(type);
		Assert.True(RunKarmaPower(3) > gSimulation.dozerMaxPos + 0.5f);
		BackToTheOceanShield();
	}

	[Fact]
	public void EachJungleKarmaPowerRunsToItsEndAndTheAngryMonkeyPushesPastTheDozersReach()
	{
		game.CloseDialogs();
		// TableId 1 switches to the jungle's powers 6 to 10, with 8 as the pushing one;
		// BackToTheOceanShield sets the table back to 0.
		cMasterPrefs.Instance.TableId = 1;
		foreach (int type in new[] { 6, 7, 9, 10 }) RunKarmaPower(type);
		Assert.True(RunKarmaPower(8) > gSimulation.dozerMaxPos + 0.5f);
		BackToTheOceanShield();
	}

	[Fact]
	public void InstantKarmaGivesItsPowerForAPotionAndAsksForOneWithout()
	{
		game.CloseDialogs();
		// With one potion, the dozer button spends it and sets type 3 with a full bar; the second
		// try, with none left, must open needKarmaPotion and leave type 3.
		cMasterPrefs.Instance.InstantKarmaCount = 1;
		game.Run("click eHudInstantKarmaClick\nclick instantKarmaDozerBtn");
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Equal(3, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		Assert.Equal(gEconomy.generalSettings.maxKarma, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.False(cHudDialogs.dialogBusy);
		game.Run("click eHudInstantKarmaClick\nclick instantKarmaShieldBtn");
		Assert.Equal(mHudDialogs.DialogId.needKarmaPotion, cHudDialogs.currentDialogId);
		Assert.Equal(3, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		game.Run("click eHudDialogCancel");
		Assert.False(cHudDialogs.dialogBusy);
		BackToTheOceanShield();
	}

	[Fact]
	public void TheInstantKarmaDialogClosesAfterTheLockedPowersDialog()
	{
		game.CloseDialogs();
		// With card 4 hidden, the tornado button opens the locked-powers dialog over the instant
		// karma dialog, as asserted below.
		cMasterPrefs.Instance.QuestCards[4].cardRevealState = false;
		game.Run("click eHudInstantKarmaClick\nclick instantTornadoBtn");
		pUIHudDialogReferences dialogs = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>();
		Assert.True(dialogs.instantKarmaPowerLockedDialogGroup.activeSelf);
		// First order: the locked dialog closes, then the instant karma dialog; the 0.5 s wait
		// lets both hide.
		game.Run("click eCurrentKarmaLockedCloseDlg\nclick eInstandKarmaCloseClick\nwait 0.5");
		Assert.False(dialogs.instantKarmaPowerLockedDialogGroup.activeSelf);
		Assert.False(dialogs.instantKarmaDialogGroup.activeSelf);
		Assert.False(cHudDialogs.dialogBusy);
		// closed while the locked powers dialog is still over it
		game.Run("click eHudInstantKarmaClick\nclick instantTornadoBtn\nclick eInstandKarmaCloseClick\nwait 0.5");
		Assert.False(dialogs.instantKarmaPowerLockedDialogGroup.activeSelf);
		Assert.False(dialogs.instantKarmaDialogGroup.activeSelf);
		Assert.False(cHudDialogs.dialogBusy);
	}

	[Fact]
	public void AFullPrizeBarDropsTheGiftBoxThatGivesItsPrize()
	{
		game.CloseDialogs();
		// The dropper count starts one short of the level's PrizeDropRate, so a single coin
		// falling in fills the bar; e.g. with a rate of 50 it starts at 49.
		cMasterPrefs.Instance.PrizeDropperCoins = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate - 1;
		int prizes = gSimulation.tableItems_Ocean.Count(i => i.tag == "prize");
		OverTheEdge(cSpawner.coinRefData.coinSmall, -3f);
		game.Run("wait 1.5");
		GameObject box = GameObject.Find("PrizeBox(Clone)");
		Assert.NotNull(box);
		game.Run("wait 4");
		// Unity's == reports a destroyed object as null, so this checks that the box was removed
		// after giving its prize.
		Assert.True(box == null, "the box is gone");
		Assert.Equal(prizes + 1, gSimulation.tableItems_Ocean.Count(i => i.tag == "prize"));
		Assert.True(gSimulation.tableItems_Ocean.Last(i => i.tag == "prize").instance.transform.position.y < 0f, "the prize lies on the table");
	}

	/// <summary>The chip's level in the lab, set for the test; the effect's figure is its economy row's.</summary>
	static mUpgradeChip ChipAt(int id, int level)
	{
		// Writes the level straight into the lab's upgrade record and returns the economy row
		// keyed "id_level", e.g. "6_4"; tests call it again with level 0 to restore.
		cUpgradesData.GetUpgrade(UpgradeType.Chip, id).upgradelevel = level;
		return gEconomy.upgradesChip[id + "_" + level];
	}

	/// <summary>What a chip that fell into the collector brought onto the table.</summary>
	System.Collections.Generic.List<mTableInstance> Brought(GameObject chip, float seconds)
	{
		// The instances alive before the spawn; afterwards, only live items whose instance is not
		// in this list count as brought.
		var before = gSimulation.tableItems_Ocean.Select(i => i.instance).ToList();
		OverTheEdge(chip, -3f);
		game.Run("wait " + seconds);
		return gSimulation.tableItems_Ocean.Where(i => i.instance != null && !before.Contains(i.instance)).ToList();
	}

	[Fact]
	public void ACometChipBringsDownMoreCometsAtAHigherLevel()
	{
		// comets[0] holds the level 0 count and comets[1] the level 4 count, indexed by level / 4.
		int[] comets = new int[2];
		foreach (int level in new[] { 0, 4 })
		{
			// value1 of the chip's row is the number of burnt coins expected at that level.
			int expected = (int)ChipAt(6, level).value1;
			var brought = Brought(cSpawner.coinRefData.coinTypeComet, 5).Where(i => i.tag == "burntCoin").ToList();
			Assert.All(brought, i => Assert.True(i.instance.transform.position.y < 0f));
			// The assignment stores the count and yields it, so one line both checks it and
			// records it for the comparison after the loop.
			Assert.Equal(expected, comets[level / 4] = brought.Count);
		}
		Assert.True(comets[1] > comets[0]);
		// Chip 6 goes back to level 0 so later tests see its default.
		ChipAt(6, 0);
		Assert.False(AppstateHelper.gameCrshed);
	}

	[Fact]
	public void APortalChipOpensThePortalForItsLevelsTimeAndACoinOffTheSideIsBanked()
	{
		game.CloseDialogs();
		float seconds = ChipAt(7, 5).value1;   // 20 s at level 5, 10 s at level 0
		OverTheEdge(cSpawner.coinRefData.coinTypeSidePortal, -3f);
		game.Run("wait 3");
		Assert.True(cTable.isPortalActive());
		int coins = cMasterPrefs.Instance.Coins;
		// This coin has to vanish and raise Coins while the portal is still open.
		GameObject side = cSpawner.DoSpawn(cSpawner.coinRefData.coinSmall, new Vector3(1.8f, -0.4f, 2f), Quaternion.identity);   // past the right side
		// Waiting seconds - 5 leaves 5 s of portal time; e.g. with 20 s the checks run at 3 + 15 =
		// 18 s, and the last wait passes the end.
		game.Run("wait " + (seconds - 5));
		Assert.True(side == null, "the portal banked it");
		Assert.True(cMasterPrefs.Instance.Coins > coins);
		Assert.True(cTable.isPortalActive());
		game.Run("wait 5");
		Assert.False(cTable.isPortalActive());
		Assert.False(cSpawner.coinRefData.portalCollectZone.activeSelf);
		ChipAt(7, 0);
	}

	[Fact]
	public void APrizeChipSpawnsItsLevelsPrizesAndAJokerChipAMixOfSpecialChips()
	{
		mUpgradeChip prize = ChipAt(8, 5);   // from level 5, two prizes
		var prizes = Brought(cSpawner.coinRefData.coinTypePrize, 4).Where(i => i.tag == "prize").ToList();
		Assert.Equal(2, prizes.Count);
		// Each prize id must lie between 1 and the row's quality, so quality bounds which prizes
		// the chip can give.
		Assert.All(prizes, i => Assert.InRange(i.instance.GetComponent<pOriginalPrizeState>().id, 1, prize.quality));
		ChipAt(8, 0);
		mUpgradeChip joker = ChipAt(10, 0);
		// The chip tags in order; a joker row of quality q allows only the first q of them, and
		// its value1 sets how many items come.
		string[] tags = { "smallCoin", "xpCoin", "magnetCoin", "karmaCoin", "blitzCoin", "cometCoin", "portalCoin", "prizeCoin", "premiumCoin", "jokerCoin" };
		var chips = Brought(cSpawner.coinRefData.coinTypeJoker, 4);
		Assert.Equal((int)joker.value1, chips.Count);
		Assert.All(chips, i => Assert.Contains(i.tag, tags.Take(joker.quality)));
	}

	[Fact]
	public void TheUpcomingPrizeIsChangedForBucksAndRefusedWithoutThem()
	{
		game.CloseDialogs();
		// Four bucks cover one change: the first buy leaves 1, a cost of 3, and the second, short
		// by 2, opens notEnoughDlg with requiredLabel 2.
		cMasterPrefs.Instance.Dollars = 4;
		Assert.Contains("changeUpcomingPrizeDlg/usersBucks: 4", game.Run("click eChangePrize\nshow"));
		mNextPrize before = cNextBarPrize.GetNextPrize();
		game.Run("click topNonQuestPrizeBuyBtn\nwait 1");
		mNextPrize after = cNextBarPrize.GetNextPrize();
		Assert.Equal(1, cMasterPrefs.Instance.Dollars);
		// The prize counts as changed if either its id or its color differs.
		Assert.False(before.prizeId == after.prizeId && before.prizeColor == after.prizeColor, "another prize is next");
		string screen = game.Run("click topNonQuestPrizeBuyBtn\nshow");
		Assert.Equal(1, cMasterPrefs.Instance.Dollars);
		Assert.Equal(after.prizeId, cNextBarPrize.GetNextPrize().prizeId);
		Assert.Contains("notEnoughDlg/needMoreDlgTitleLabel: NOT ENOUGH PARTY BUCKS", screen);
		Assert.Contains("notEnoughDlg/requiredLabel: 2", screen);
		game.Run("click needMoreCloseBtn\nclick upcomingPrizeCloseBtn");
		Assert.False(cHudDialogs.dialogBusy);
	}

	[Fact]
	public void OnTheJungleTableACrowdOfCoinsTurnsIntoBurntCoins()
	{
		game.CloseDialogs();
		// Reaches the jungle table through the quest screen's castle; finally returns to table 0
		// and reloads the main scene whether or not the checks pass.
		game.Run("click eQuestClicked\nwait 1\nclick Island_Jungle_Castle\nwait 1");
		try
		{
			// zombieTrigger coins are laid in rows of ten, 0.6 apart across and 0.4 deep; e.g.
			// coin 13 lands at x -5.5 + 3 * 0.6 = -3.7, z -1 + 0.4 = -0.6.
			for (int i = 0; i < gSimulation.zombieTrigger; i++)
				cSpawner.DoSpawn(cSpawner.coinRefData.coinSmall, new Vector3(-5.5f + i % 10 * 0.6f, 0f, -1f + i / 10 * 0.4f), Quaternion.identity);
			gSimulation.limiterCount = 5;
			// Waiting two check intervals plus a second lets at least one full crowd check run
			// after the tap.
			game.Run("tap 282 198\nwait " + (2 * gSimulation.zombieCheckInterval + 1));
			Assert.Contains(gSimulation.tableItems_Jungle, i => i.tag == "burntCoin" && i.instance != null);
		}
		finally
		{
			cMasterPrefs.Instance.TableId = 0;
			cUI.ForceLoadMainScene();
		}
		game.Run("wait 1");
	}

	[Fact]
	public void TheShieldsSpeedTheDozerOnceAndShieldsLaunchedAgainStayUp()
	{
		game.CloseDialogs();
		cMasterPrefs.Instance.QuestCards[2].cardRevealState = true;   // the third card speeds the dozer while shields are up
		float speed = gSimulation.dozerSpeed;
		cTableShields.LaunchShields();
		// Launching triples dozerSpeed; the 3 is the compare's precision in decimal places.
		Assert.Equal(speed * 3f, gSimulation.dozerSpeed, 3);
		cTableShields.DeactivateShields();   // cleared from the table by an outside call
		game.Run("wait 0.5");
		// Launched again half a second after the outside clear, the shields must still be up two
		// seconds later.
		cTableShields.LaunchShields();
		game.Run("wait 2");
		Assert.True(cTableShields.refs.shieldLeft1.activeSelf, "shields launched again soon after stay up");
		cTableShields.DeactivateShields();
		// Waiting the coin-shield time plus a second lets it run out; the speed must then be back
		// at the saved value.
		game.Run("wait " + (cData.GetTimeForCoinShield() + 1));
		Assert.Equal(speed, gSimulation.dozerSpeed, 3);
		Assert.False(cTable.isShieldActive());
	}

	[Fact]
	public void TheServersStateIsTakenOnlyWhenItIsFurtherOnAndOfTheSamePlayer()
	{
		cMasterPrefs local = cMasterPrefs.Instance;
		local.UserFbId = "20002";
		// Two variants of the local state are made by editing the XP field in its JSON: one 500
		// ahead and one at 0.
		string further = local.GetStateJsonForServer().Replace("\"XP\":" + local.XP + ",", "\"XP\":" + (local.XP + 500) + ",");
		string behind = local.GetStateJsonForServer().Replace("\"XP\":" + local.XP + ",", "\"XP\":0,");
		// A different id is refused even with more XP, a lower XP is refused as outdated, bad JSON
		// gives an "Unable to parse" message, and only the further state returns empty and is
		// taken.
		Assert.Equal("local and server facebook Ids mismatch.", local.SetStateFromServerJson(further.Replace("20002", "30003")));
		Assert.Equal("Server State Outdated.", local.SetStateFromServerJson(behind));
		Assert.StartsWith("Unable to parse", local.SetStateFromServerJson("{not json"));
		int xp = local.XP;
		Assert.Equal(string.Empty, local.SetStateFromServerJson(further));
		Assert.Equal(xp + 500, cMasterPrefs.Instance.XP);
		Assert.Equal("20002", cMasterPrefs.Instance.UserFbId);
		// The id is cleared so later tests run with no linked player.
		cMasterPrefs.Instance.UserFbId = string.Empty;
	}
}
