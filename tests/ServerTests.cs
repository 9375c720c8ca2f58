using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[Collection("game")]
public class ServerTests
{
	readonly GameSession game;
	public ServerTests(GameSession game) { this.game = game; }

	static cMasterPrefs Saved(GameServer server)
	{
		return System.Text.Json.JsonSerializer.Deserialize<cMasterPrefs>(server.store.users["10001"].data,
			new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
	}

	// the server answers in real time, the frame loop runs as fast as it can
	void WaitFor(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end) game.Run("wait 0.1");
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	[Fact]
	public void SigningInWithFacebookSavesTheStateOnTheGameServer()
	{
		string address = "http://127.0.0.1:" + FreePort() + "/";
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
			Assert.Equal(createdXp, Saved(server).XP);

			cMasterPrefs.Instance.XP += 50;
			game.Run("pause");
			WaitFor(() => server.store.users["10001"].xp >= createdXp + 50);
			game.Run("resume");
			Assert.Equal(Saved(server).XP, server.store.users["10001"].xp);
			Assert.True(server.store.users["10001"].xp >= createdXp + 50, "pausing saves the further state on the server");
		}
		finally
		{
			Environment.SetEnvironmentVariable("COINPARTY_FB_ID", null);
			gSimulation.gameServerAddress = oldAddress;
			server.Stop();
		}
	}
}
