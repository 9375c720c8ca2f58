using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("game")]
public class OnlineTests
{
	readonly GameSession game;
	public OnlineTests(GameSession game) { this.game = game; }

	static cMasterPrefs Saved(GameServer server, string id)
	{
		return System.Text.Json.JsonSerializer.Deserialize<cMasterPrefs>(server.store.users[id].data,
			new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
	}

	// the server answers in real time, the frame loop runs as fast as it can
	void WaitFor(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end) game.Run("wait 0.1");
	}

	static string FreeAddress()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>The game quit, then started anew, as the program starts it, on the machine whose data folder is given.</summary>
	void StartOn(string folder)
	{
		game.Run("quit");
		FacebookAndroid.logout();
		game.Restart(folder);
	}

	[Fact]
	public void AtStartTheEconomyComesFromTheServerAndWithoutItIsTheOfflineOne()
	{
		string address = FreeAddress(), folder = Path.Combine(game.DataFolder, "economy-server");
		GameServer server = new GameServer(address, folder);
		string oldAddress = gSimulation.assetBundleURL_Live;
		gSimulation.assetBundleURL_Live = address;
		try
		{
			StartOn(Application.persistentDataPath);
			Assert.Equal(100, gEconomy.levels[2].exp);
			Assert.False(AppstateHelper.gameCrshed, "the offline economy loads again without an error");

			cMasterPrefs.Instance.XP = gEconomy.levels[cMasterPrefs.Instance.Level].exp;
			int next = cMasterPrefs.Instance.Level + 1, xp = cMasterPrefs.Instance.XP;
			string economy = ((TextAsset)Resources.Load("Economy")).text.Replace("\n" + next + "," + gEconomy.levels[next].exp + ",", "\n" + next + "," + (xp + 5) + ",");
			File.WriteAllText(Path.Combine(folder, "live_coinparty_android_4_1_5.unity3d"), economy);
			File.WriteAllText(Path.Combine(folder, "live_coinparty_android_4_1_5_version.txt"), "3");
			server.Start();
			StartOn(Application.persistentDataPath);
			WaitFor(() => gEconomy.levels[next].exp == xp + 5);
			game.CloseDialogs();
			cData.AddXP(5);
			Assert.Equal(next, cMasterPrefs.Instance.Level);
		}
		finally
		{
			gSimulation.assetBundleURL_Live = oldAddress;
			server.Stop();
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
		Environment.SetEnvironmentVariable("COINPARTY_FB_ID", "10001");
		try
		{
			cMasterPrefs.Instance.XP += 10;
			game.Run("click eFBConnect");
			WaitFor(() => server.store.users.ContainsKey("10001") && cFBStateManager.UserXpOnServer >= server.store.users["10001"].xp);
			Assert.Equal("10001", cMasterPrefs.Instance.UserFbId);
			Assert.True(server.store.users.ContainsKey("10001"), "the new player is created on the server");
			int createdXp = server.store.users["10001"].xp;
			Assert.Equal(createdXp, Saved(server, "10001").XP);

			cMasterPrefs.Instance.XP += 50;
			game.Run("pause");
			WaitFor(() => server.store.users["10001"].xp >= createdXp + 50);
			game.Run("resume");
			int savedXp = server.store.users["10001"].xp;
			Assert.Equal(Saved(server, "10001").XP, savedXp);
			Assert.True(savedXp >= createdXp + 50, "pausing saves the further state on the server");

			StartOn(Path.Combine(game.DataFolder, "second-machine"));
			game.CloseDialogs();
			game.Run("click eFBConnect");
			WaitFor(() => cHudDialogs.currentDialogId == mHudDialogs.DialogId.fbRetrieve);
			game.Run("click eHudDialogOk");
			WaitFor(() => cMasterPrefs.Instance.XP == savedXp);
			Assert.Equal(savedXp, cMasterPrefs.Instance.XP);
			Assert.Equal("10001", cMasterPrefs.Instance.UserFbId);

			FacebookAndroid.logout();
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
			StartOn(firstMachine);
			game.CloseDialogs();
		}
	}

	[Fact]
	public void TheCoinScoreAndAnAchievementAreSubmittedToGooglePlay()
	{
		long submitted = 0;
		Action<string, System.Collections.Generic.Dictionary<string, object>> scoreSubmitted = (board, info) => submitted = (long)info["score"];
		GPGManager.submitScoreSucceededEvent += scoreSubmitted;
		try
		{
			game.CloseDialogs();
			cMasterPrefs.Instance.CoinScore += 10;
			game.Run("click eHallOfFamePick clickType=Leaderboards\nclick eHallOfFamePick clickType=Leaderboards");
			Assert.Equal(cMasterPrefs.Instance.CoinScore, submitted);
			game.Run("click eLikeFb");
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
}
