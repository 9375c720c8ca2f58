/*
 * Covers start, save and restore: a new player's first screen, converting old XML prefs, keeping
 * progress across quit and restart, and the welcome-back payout. It also checks menu and back
 * navigation, the crash dialog, options, and offers. game.Restart reloads the game from a data
 * folder, so each check after it reads what was saved before. Tests that end the host, raise the
 * crash flag or switch folders restart at their close so the shared session stays usable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests
{
	readonly GameSession game;
	public StartTests(GameSession game) { this.game = game; }

	[Fact]
	public void ANewPlayerStartsOnTheTableWithTheHud()
	{
		// A folder named with a new Guid holds no saved state, so the game starts as a new player.
		game.Restart(game.DataFolder + "-" + Guid.NewGuid().ToString("N"));
		string screen = game.Run("show");
		Assert.Contains("UIMainHudReferences/levelText: " + cMasterPrefs.Instance.Level, screen);
		// The coin label only has to be digits, since the starting count isn't fixed here.
		Assert.Matches("UIMainHudReferences/coinText: [0-9]+\n", screen);
		Assert.Contains("UIMainHudReferences/typeName: COIN SHIELD", screen);
		Assert.True(gSimulation.tableItems_Ocean.Count >= 40, "the new player's table starts with the default coins");
		Assert.DoesNotContain("purchaseDlgGroup", screen);
	}

	[Fact]
	public void OldPrefsAreConvertedWithTheLabLevelsAndTheOceanTable()
	{
		string folder = game.DataFolder + "-old";
		// persistentDataPath points at its own folder before the old prefs are written.
		Application.persistentDataPath = folder;
		// The converter must map levelXPCoin 4 to chip 2, levelPowerupMegaDozer 2 to karma 3,
		// levelPrizeLuck 5 to special 3, and karmaType 3 to the ocean karma slot.
		mPlayer old = new mPlayer { coins = 555, level = 3, xp = 350, levelXPCoin = 4, levelPowerupMegaDozer = 2, levelPrizeLuck = 5, karmaType = 3, karma = 40f };
		old.tableItems = Enumerable.Range(0, 3).Select(i => new mTableItem { prefabName = "Basic", px = -3f + i, py = -0.6f, pz = 2f }).ToList();
		StringWriter xml = new StringWriter();
		new XmlSerializer(typeof(mPlayer)).Serialize(xml, old);
		// The XML is stored under kPlayerData, which the restart reads and converts.
		PlayerPrefs.SetString("kPlayerData", xml.ToString());
		PlayerPrefs.Save();
		game.Restart(folder);
		Assert.Equal(3, cMasterPrefs.Instance.Level);
		Assert.Equal(4, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2));
		Assert.Equal(2, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 3));
		Assert.Equal(5, cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 3));
		Assert.Equal(3, cMasterPrefs.Instance.KarmaTypes[0]);
		Assert.Equal(3, gSimulation.tableItems_Ocean.Count);
		// Restarting on the -new folder keeps later tests off the converted state.
		game.Restart(game.DataFolder + "-new");
	}

	[Fact]
	public void ProgressIsKeptAtQuitAndTheWelcomeBackPaysTheTimeAway()
	{
		// Seven bonus clicks raise the gold bars, and quit then restart must keep that count.
		game.Run("click ePlusBonus count=7");
		int goldBars = cMasterPrefs.Instance.GoldBars;
		game.Run("quit");
		game.Restart();
		Assert.Equal(goldBars, cMasterPrefs.Instance.GoldBars);

		// The clock fields are set while paused, so the resume sees five hours since the last save
		// and a spin award due a day ago.
		game.Run("pause");
		cMasterPrefs.Instance.Coins = 10;
		cMasterPrefs.Instance.LastSaveTime = DateTime.Now.AddHours(-5);
		cMasterPrefs.Instance.TimeToAwardSpin = DateTime.Now.AddDays(-1);
		int tokens = cMasterPrefs.Instance.SpinTokens;
		string screen = game.Run("resume\nshow");
		Assert.Equal(mHudDialogs.DialogId.welcomeBack, cHudDialogs.currentDialogId);
		Assert.True(cMasterPrefs.Instance.Coins > 10, "the coins made while away are paid");
		Assert.Contains("UIMainHudReferences/coinText: " + cMasterPrefs.Instance.Coins + "\n", screen);
		Assert.Contains("welcomeDialogGroup/spinCountLbl: 2", screen);
		game.Run("click eHudDialogOk\nwait 2");
		// After OK, two SpinToken items must sit above y -0.8; the message lists each one's
		// position or "gone".
		Assert.True(2 == gSimulation.tableItems_Ocean.Count(i => i.prefabName == "SpinToken" && i.instance.transform.position.y > -0.8f), string.Join(" ", gSimulation.tableItems_Ocean.Where(k => k.prefabName == "SpinToken").Select(k => k.instance ? k.instance.transform.position.ToString() : "gone")));
		// the coins the player drops push them into the collector
		for (int i = 0; i < 100 && cMasterPrefs.Instance.SpinTokens < tokens + 2; i++) { gSimulation.limiterCount = 5; game.Run("tap 282 198\nwait 1"); }
		Assert.Equal(tokens + 2, cMasterPrefs.Instance.SpinTokens);
	}

	[Fact]
	public void OneBackClosesAScreenOpenedFromTheMenuAndTheExitDialogsYesSavesAndQuits()
	{
		game.CloseDialogs();
		game.Run("click eMenuClick\nclick eOptionsClick\nwait 1");
		Assert.Equal(cUI.UI.options, cUI.activeId);
		game.Run("back\nwait 1");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		Assert.Null(GameObject.Find("SceneOptions"));
		// Two more backs from the main screen bring up exitGame.
		game.Run("back\nback");
		Assert.Equal(mHudDialogs.DialogId.exitGame, cHudDialogs.currentDialogId);
		cMasterPrefs.Instance.Dollars += 3;
		int dollars = cMasterPrefs.Instance.Dollars;
		// Program.Execute runs the click outside the session and returns false once the host ends;
		// the restart then reads the 3 extra dollars from the save.
		Assert.False(Program.Execute("click eHudDialogOk", new StringWriter()), "the host ends");
		game.Restart();
		Assert.Equal(dollars, cMasterPrefs.Instance.Dollars);
	}

	[Fact]
	public void AnExceptionShowsTheCrashDialogAndItsSubmitOpensTheSupportMail()
	{
		AppstateHelper permanent = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
		Assert.False(permanent.crashDialogue.activeSelf);
		Debug.LogException(new InvalidOperationException("the test's crash"));
		// Logging an exception is enough to show the crash dialog with its type and message.
		Assert.Contains("crashDialogue/crashLabel: InvalidOperationException: the test's crash", game.Run("show"));
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured because the mail link is written there as an OpenURL line;
		// the old writer comes back in finally.
		Console.SetOut(output);
		try { game.Run("click eSubmitCrash"); }
		finally { Console.SetOut(console); }
		Assert.Contains("OpenURL: mailto:", output.ToString());
		// The message appears percent-encoded in the link.
		Assert.Contains("the%20test%27s%20crash", output.ToString());
		// The crash flag is cleared and the game restarted so the next test starts without the
		// crash dialog.
		AppstateHelper.gameCrshed = false;
		game.Restart();
	}

	[Fact]
	public void TheMenuShowsTheProfile()
	{
		game.CloseDialogs();
		// The profile group sits inside the menu and stays hidden until its button is clicked.
		GameObject profile = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>().MenuRefs.profileGroup;
		game.Run("click eMenuClick");
		Assert.False(profile.activeInHierarchy);
		string screen = game.Run("click eProfileClick\nshow");
		Assert.Contains("menuDlgGroup/MenuRefs/userName: Guest", screen);
		Assert.Contains("menuDlgGroup/MenuRefs/userLevel: " + cMasterPrefs.Instance.Level, screen);
		Assert.True(profile.activeInHierarchy);
		game.Run("click eMenuCloseClick");
		Assert.DoesNotContain("menuDlgGroup", game.Run("show"));
	}

	[Fact]
	public void OptionsAreKeptAcrossARestart()
	{
		// Music and notifications are turned off, the game quits and restarts, and both read back
		// off; the last run turns them on again for later tests.
		game.Run("click eMenuClick\nclick eOptionsClick\nwait 1\nclick eMusicOff\nclick eNotificationsOff");
		game.Run("quit");
		game.Restart();
		Assert.False(cMasterPrefs.Instance.MusicOn);
		Assert.False(cMasterPrefs.Instance.NotificationsOn);
		game.Run("click eMenuClick\nclick eOptionsClick\nwait 1\nclick eMusicOn\nclick eNotificationsOn\nback\nwait 1");
		Assert.True(cMasterPrefs.Instance.MusicOn);
	}

	[Fact]
	public void AnUnpaidOfferGivesNothingAndSaysSo()
	{
		game.CloseDialogs();
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore, dollars = cMasterPrefs.Instance.Dollars;
		// A buy in this host fails: the purchase dialog shows the error while coins and bucks stay
		// as they were.
		game.Run("click eSpecialOfferClick type=Special");
		Assert.Equal(mHudDialogs.DialogId.specialOffer, cHudDialogs.currentDialogId);
		string screen = game.Run("click eSpecialOfferBuy type=Special\nwait 1\nshow");
		Assert.Contains("purchaseDlgGroup/purchaseTxtError: The purchase failed.", screen);
		Assert.Equal(coins, cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore);
		Assert.Equal(dollars, cMasterPrefs.Instance.Dollars);
		cHudDialogs.ClosePurchaseDialog();
		pUIHudDialogReferences dialogs = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>();
		foreach (GameObject offer in new[] { dialogs.specialOfferDlgGroup, dialogs.bumperOfferDlgGroup })
		{
			game.Run("click eSpecialOfferClick type=" + (offer == dialogs.specialOfferDlgGroup ? "Special" : "Bumper"));
			// The exit dialog is opened over each offer, so the close button must hide only the
			// offer and leave exitGame showing.
			cHudDialogs.ShowExitGameDialog();
			game.Run("click eSpecialOfferCloseClick\nwait 1");   // the offer's own close button, which shrinks it
			Assert.Equal(0f, offer.transform.localScale.y);
			Assert.False(offer.activeSelf);
			Assert.True(dialogs.exitGameDlgGroup.activeSelf);
			// The exit dialog is closed before the next offer.
			cHudDialogs.CloseDialog();
		}
	}

	[Fact]
	public void ThePlayerEditorAddsALevelThatTheHudShows()
	{
		game.CloseDialogs();
		int level = cMasterPrefs.Instance.Level;
		// The editor's plus button raises the level by one, and the HUD shows it once the editor
		// closes.
		game.Run("click eEditorClick\nwait 1\nclick ePlusLevel1");
		Assert.Contains("ScenePlayerEditor/UIPlayerEditorReferences/level: " + (level + 1), game.Run("show"));
		Assert.Contains("UIMainHudReferences/levelText: " + (level + 1), game.Run("click eCloseClicked\nwait 1\nshow"));
		// The spawner screen opens from the HUD and closes with the same eCloseClicked.
		game.Run("click eSpawnerClick\nwait 1");
		Assert.Equal(cUI.UI.spawner, cUI.activeId);
		game.Run("click eCloseClicked\nwait 1");
	}
}
