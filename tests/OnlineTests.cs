/*
 * Tests of the game's online paths: a local GameServer on a free loopback port stands in for the
 * game and economy servers, the plugin stubs stand in for the sign-in and store services, and the
 * COINPARTY_FB_ID environment variable chooses the id the sign-in returns. The GameSession is
 * shared, so each test that changes a server address, the environment variable, the culture or a
 * plugin's static event restores it in a finally block. StartOn quits and restarts the game on a
 * data folder to act as a relaunch or a second device, and WaitFor runs frames until an answer has
 * arrived.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("game")]
public class OnlineTests
{
	readonly GameSession game;
	public OnlineTests(GameSession game) { this.game = game; }

	static cMasterPrefs Saved(GameServer server, string id)
	{
		// Reads the stored user blob back as the game's prefs class; IncludeFields is needed so
		// public fields such as XP are filled.
		return System.Text.Json.JsonSerializer.Deserialize<cMasterPrefs>(server.store.users[id].data,
			new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
	}

	// the server answers in real time, the frame loop runs as fast as it can
	void WaitFor(Func<bool> done)
	{
		// On timeout it just returns, so the assertions after it report the failure.
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end) game.Run("wait 0.1");
	}

	static string FreeAddress()
	{
		// Port 0 makes the system pick a free port, which is released at once so the GameServer
		// can bind it.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>The game quit, then started anew, as the program starts it, on the machine whose data folder is given.</summary>
	void StartOn(string folder)
	{
		// Quits before the restart, and signs out so the new start is not signed in.
		game.Run("quit");
		FacebookAndroid.logout();
		// A folder is always passed here, so Restart uses that folder's prefs as they are rather
		// than a copy.
		game.Restart(folder);
	}

	/// <summary>How many of target's methods listen to the plugin's static event.</summary>
	static int Listeners(Type plugin, string evt, object target)
	{
		// Reads the compiler-made backing field of the static event; it is null when nothing
		// listens, which counts as 0.
		Delegate listeners = (Delegate)plugin.GetField(evt, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		// Counts only the delegates bound to target, ignoring other listeners.
		return listeners == null ? 0 : listeners.GetInvocationList().Count(d => d.Target == target);
	}

	[Fact]
	public void AtStartTheEconomyComesFromTheServerElseTheVersionLastLoadedElseTheOfflineOne()
	{
		string address = FreeAddress(), folder = Path.Combine(game.DataFolder, "economy-server");
		GameServer server = new GameServer(address, folder);
		string oldAddress = gSimulation.assetBundleURL_Live;
		// The economy server is not started yet, so the first start below has to fall back to the
		// offline economy.
		gSimulation.assetBundleURL_Live = address;
		try
		{
			StartOn(Application.persistentDataPath);
			Assert.Equal(100, gEconomy.levels[2].exp);
			Assert.False(AppstateHelper.gameCrshed, "the offline economy loads again without an error");

			// Sets XP exactly to the current level's threshold.
			cMasterPrefs.Instance.XP = gEconomy.levels[cMasterPrefs.Instance.Level].exp;
			int next = cMasterPrefs.Instance.Level + 1, xp = cMasterPrefs.Instance.XP;
			// Rewrites the CSV row of the next level so its threshold is xp + 5; with next 5,
			// threshold 500 and xp 400, "\n5,500," becomes "\n5,405,".
			string economy = ((TextAsset)Resources.Load("Economy")).text.Replace("\n" + next + "," + gEconomy.levels[next].exp + ",", "\n" + next + "," + (xp + 5) + ",");
			// The bundle and its version file, here "3", are what the server hands out for this
			// release.
			File.WriteAllText(Path.Combine(folder, "live_coinparty_android_4_1_5.unity3d"), economy);
			File.WriteAllText(Path.Combine(folder, "live_coinparty_android_4_1_5_version.txt"), "3");
			server.Start();
			StartOn(Application.persistentDataPath);
			WaitFor(() => gEconomy.levels[next].exp == xp + 5);
			game.CloseDialogs();
			// Five more XP reaches the served threshold, so the level rises only if the served
			// economy was loaded.
			cData.AddXP(5);
			Assert.Equal(next, cMasterPrefs.Instance.Level);

			// a version file whose body is no number: the version last loaded, from the cache
			cSettingsLoader.LoadEconomy((TextAsset)Resources.Load("Economy"));
			File.WriteAllText(Path.Combine(folder, "live_coinparty_android_4_1_5_version.txt"), "<html>busy</html>");
			StartOn(Application.persistentDataPath);
			WaitFor(() => gEconomy.levels[next].exp == xp + 5);
			Assert.Equal(xp + 5, gEconomy.levels[next].exp);
		}
		finally
		{
			gSimulation.assetBundleURL_Live = oldAddress;
			PlayerPrefs.SetInt("kEconomyVersion", -1); // the next starts have no bundle server
			server.Stop();
			// Leaves the offline economy in place for the other tests.
			cSettingsLoader.LoadEconomy((TextAsset)Resources.Load("Economy"));
			game.CloseDialogs();
		}
	}

	[Fact]
	public void TheStateSavedOnTheServerIsRetrievedOnASecondMachineAndAnotherUsersIsRefused()
	{
		string address = FreeAddress(), firstMachine = Application.persistentDataPath;
		GameServer server = new GameServer(address, Path.Combine(game.DataFolder, "server"));
		server.Start();
		string oldAddress = gSimulation.gameServerAddress;
		gSimulation.gameServerAddress = address;
		// The sign-in returns this id, as the check on UserFbId after the connect shows.
		Environment.SetEnvironmentVariable("COINPARTY_FB_ID", "10001");
		try
		{
			cMasterPrefs.Instance.XP += 10;
			game.Run("click eFBConnect");
			// Waits until the user exists and the game has read back at least the XP the server
			// stored.
			WaitFor(() => server.store.users.ContainsKey("10001") && cFBStateManager.UserXpOnServer >= server.store.users["10001"].xp);
			Assert.Equal("10001", cMasterPrefs.Instance.UserFbId);
			Assert.True(server.store.users.ContainsKey("10001"), "the new player is created on the server");
			int createdXp = server.store.users["10001"].xp;
			// The saved blob and the server's XP column must agree.
			Assert.Equal(createdXp, Saved(server, "10001").XP);

			cMasterPrefs.Instance.XP += 50;
			// Pausing triggers the save that is waited for below; resume afterwards returns to
			// play.
			game.Run("pause");
			WaitFor(() => server.store.users["10001"].xp >= createdXp + 50);
			game.Run("resume");
			int savedXp = server.store.users["10001"].xp;
			Assert.Equal(Saved(server, "10001").XP, savedXp);
			Assert.True(savedXp >= createdXp + 50, "pausing saves the further state on the server");

			// A new, empty data folder acts as a second device that has not played yet.
			StartOn(Path.Combine(game.DataFolder, "second-machine"));
			game.CloseDialogs();
			game.Run("click eFBConnect");
			WaitFor(() => cHudDialogs.currentDialogId == mHudDialogs.DialogId.fbRetrieve);
			// Confirms the retrieve dialog, which loads the saved state from the server.
			game.Run("click eHudDialogOk");
			WaitFor(() => cMasterPrefs.Instance.XP == savedXp);
			Assert.Equal(savedXp, cMasterPrefs.Instance.XP);
			Assert.Equal("10001", cMasterPrefs.Instance.UserFbId);

			FacebookAndroid.logout();
			// A different id signs in on a device already tied to 10001; the game must refuse it,
			// create no user and keep the local XP.
			Environment.SetEnvironmentVariable("COINPARTY_FB_ID", "20002");
			game.CloseDialogs();
			game.Run("click eFBConnect\nwait 1");
			Assert.Contains("already registered with another facebook account", game.Run("show"));
			Assert.False(server.store.users.ContainsKey("20002"), "another user's sign-in takes nothing from this machine");
			Assert.Equal(savedXp, cMasterPrefs.Instance.XP);
		}
		finally
		{
			Environment.SetEnvironmentVariable("COINPARTY_FB_ID", null);
			gSimulation.gameServerAddress = oldAddress;
			server.Stop();
			// Returns to the first device's folder for the tests that follow.
			StartOn(firstMachine);
			game.CloseDialogs();
		}
	}

	[Fact]
	public void TheCoinScoreAndAnAchievementAreSubmittedToGooglePlay()
	{
		long submitted = 0;
		// Records the score reported by the plugin's success event; the info value is cast to
		// long.
		Action<string, System.Collections.Generic.Dictionary<string, object>> scoreSubmitted = (board, info) => submitted = (long)info["score"];
		GPGManager.submitScoreSucceededEvent += scoreSubmitted;
		try
		{
			game.CloseDialogs();
			cMasterPrefs.Instance.CoinScore += 10;
			game.Run("click eHallOfFamePick clickType=Leaderboards\nclick eHallOfFamePick clickType=Leaderboards");
			Assert.Equal(cMasterPrefs.Instance.CoinScore, submitted);
			game.Run("click eLikeFb");
			// Liking the page sets achievement 39 to the value 2.
			Assert.Equal(2, cMasterPrefs.Instance.GetAchievement(39));
		}
		finally { GPGManager.submitScoreSucceededEvent -= scoreSubmitted; }
	}

	[Fact]
	public void TheDeviceTokenIsKeptOnTheServer()
	{
		string address = FreeAddress();
		GameServer server = new GameServer(address, Path.Combine(game.DataFolder, "token-server"));
		server.Start();
		string oldAddress = gSimulation.gameServerAddress;
		gSimulation.gameServerAddress = address;
		try
		{
			Singleton<cServerController>.Instance.SetDeviceTokenToServer("token-1", gSimulation.releaseVersion, "10001", "android", "");
			// The token is recorded locally only after the server has answered, so waiting on it
			// also waits on the server.
			WaitFor(() => cMasterPrefs.Instance.OldUserDeviceToken == "token-1");
			Assert.Equal("token-1", server.store.deviceTokens["10001"]);
			Assert.Equal("token-1", cMasterPrefs.Instance.OldUserDeviceToken);
		}
		finally
		{
			gSimulation.gameServerAddress = oldAddress;
			server.Stop();
		}
	}

	[Fact]
	public void TheEconomyFileReadsItsDecimalsAlikeOnADeviceWithACommaDecimalLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			// This culture writes decimals with a comma, so a culture-dependent parse would
			// misread "0.07".
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			cSettingsLoader.LoadEconomy((TextAsset)Resources.Load("Economy"));
			Assert.Equal(0.07f, gEconomy.levels[2].specialSpawnProbability);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			// Reloads under the original culture, so the values other tests read are unaffected.
			cSettingsLoader.LoadEconomy((TextAsset)Resources.Load("Economy"));
		}
	}

	[Fact]
	public void TwoServerRequestsAtOnceBothAnswerAndASaveThatTimedOutBlocksNoLaterSave()
	{
		string address = FreeAddress();
		GameServer server = new GameServer(address, Path.Combine(game.DataFolder, "requests-server"));
		server.Start();
		// Listens but never accepts or answers, so a request sent here hangs until the client
		// gives up.
		TcpListener stalled = new TcpListener(IPAddress.Loopback, 0);
		stalled.Start();
		string oldAddress = gSimulation.gameServerAddress;
		gSimulation.gameServerAddress = address;
		Environment.SetEnvironmentVariable("COINPARTY_FB_ID", "30003");
		// Signs in with the id set just above.
		FacebookAndroid.loginWithReadPermissions(new string[] { "email" });
		cServerController controller = Singleton<cServerController>.Instance;
		int oldXpOnServer = cFBStateManager.UserXpOnServer;
		try
		{
			// a save's answer sets the XP known on the server (UserXpOnServer), a device token's the token kept
			cFBStateManager.UserXpOnServer = -1;
			// Both requests are sent before any frame runs, so they are in flight together.
			controller.SetCurrentStateOnServer("30003", "Test User", "", 0, "test.user");
			controller.SetDeviceTokenToServer("token-2", gSimulation.releaseVersion, "30003", "android", "");
			WaitFor(() => cMasterPrefs.Instance.OldUserDeviceToken == "token-2" && cFBStateManager.UserXpOnServer != -1);
			Assert.Equal("token-2", cMasterPrefs.Instance.OldUserDeviceToken);
			Assert.NotEqual(-1, cFBStateManager.UserXpOnServer);

			// a save to a server that does not answer times out, then its connection drops
			gSimulation.gameServerAddress = "http://127.0.0.1:" + ((IPEndPoint)stalled.LocalEndpoint).Port + "/";
			cMasterPrefs.Instance.XP += 10;
			int xp = cMasterPrefs.Instance.XP;
			controller.SetCurrentStateOnServer("30003", "Test User", "", 1, "test.user");
			// Runs eleven seconds of frames for the stalled save to time out before the listener
			// is stopped.
			game.Run("wait 11");
			stalled.Stop();
			gSimulation.gameServerAddress = address;
			// the game saves again, as at each pause, until a save is taken and answered
			cFBStateManager.UserXpOnServer = -1;
			WaitFor(() =>
			{
				// Each poll either finds the server caught up and waits for the game to read the
				// answer, or sends another save.
				if (server.store.users["30003"].xp >= xp) return cFBStateManager.UserXpOnServer != -1;
				controller.SetCurrentStateOnServer("30003", "Test User", "", 1, "test.user");
				return false;
			});
			Assert.True(server.store.users["30003"].xp >= xp, "a later save is taken");
			Assert.NotEqual(-1, cFBStateManager.UserXpOnServer);
		}
		finally
		{
			// Puts back the XP-on-server value, the sign-in, the variable and the address for the
			// other tests.
			cFBStateManager.UserXpOnServer = oldXpOnServer;
			FacebookAndroid.logout();
			Environment.SetEnvironmentVariable("COINPARTY_FB_ID", null);
			gSimulation.gameServerAddress = oldAddress;
			stalled.Stop();
			server.Stop();
		}
	}

	[Fact]
	public void AnIAPDetailWithNoTransactionIdNorReceiptIsSentWithBothDefaulted()
	{
		string address = FreeAddress();
		GameServer server = new GameServer(address, Path.Combine(game.DataFolder, "iap-server"));
		server.Start();
		string oldAddress = gSimulation.gameServerAddress;
		gSimulation.gameServerAddress = address;
		try
		{
			// An empty transaction id and a null receipt are sent as one purchase.
			Singleton<cServerController>.Instance.VerifyReceipt(new MSIAPDetail { productID = "coins_1", transID = "", receipt = null });
			WaitFor(() => server.store.purchases.Count == 1);
			// The one receipt stored is a single space.
			Assert.Equal(new[] { " " }, server.store.receipts);
			Assert.Single(server.store.purchases);
		}
		finally
		{
			gSimulation.gameServerAddress = oldAddress;
			server.Stop();
		}
	}

	[Fact]
	public void OpeningTheAmazonLeaderboardAndAchievementsBeforeGameCircleIsReadyListensOnceToEachEvent()
	{
		cGameServiceAmazon amazon = new GameObject("AmazonGameServices").AddComponent<cGameServiceAmazon>();
		// GameCircle is not ready until it answers
		FieldInfo ready = typeof(AGSClient).GetField("ready", BindingFlags.NonPublic | BindingFlags.Static);
		try
		{
			// Cleared before each call, so every Show finds the service not ready and takes the
			// path that subscribes to the events; leaderboard, achievements and leaderboard again
			// must still leave one listener per event.
			ready.SetValue(null, false);
			amazon.ShowLeaderboard();
			ready.SetValue(null, false);
			amazon.ShowAchievements();
			ready.SetValue(null, false);
			amazon.ShowLeaderboard();
			Assert.Equal(1, Listeners(typeof(AGSClient), "ServiceReadyEvent", amazon));
			Assert.Equal(1, Listeners(typeof(AGSClient), "ServiceNotReadyEvent", amazon));
			Assert.Equal(1, Listeners(typeof(AGSLeaderboardsClient), "SubmitScoreSucceededEvent", amazon));
			Assert.Equal(1, Listeners(typeof(AGSLeaderboardsClient), "SubmitScoreFailedEvent", amazon));
			Assert.Equal(1, Listeners(typeof(AGSAchievementsClient), "UpdateAchievementSucceededEvent", amazon));
			Assert.Equal(1, Listeners(typeof(AGSAchievementsClient), "UpdateAchievementFailedEvent", amazon));
		}
		finally
		{
			// Clears every delegate field of the three plugins, so no listener from this component
			// outlives the test.
			foreach (Type plugin in new[] { typeof(AGSClient), typeof(AGSLeaderboardsClient), typeof(AGSAchievementsClient) })
				foreach (FieldInfo f in plugin.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
			UnityEngine.Object.Destroy(amazon.gameObject);
		}
	}
}
