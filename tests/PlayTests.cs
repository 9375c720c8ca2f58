using System;
using Xunit;

[Collection("game")]
public class PlayTests
{
	readonly GameSession game;
	public PlayTests(GameSession game) { this.game = game; }

	[Fact]
	public void ATapOnTheDropZoneDropsACoinAndThePushedCoinsArePaid()
	{
		game.CloseDialogs();
		gSimulation.regenTimer = 1000;
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore, score = cMasterPrefs.Instance.CoinScore;
		gSimulation.limiterCount = 5;
		game.Run("tap 282 198");
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore);
		Assert.Equal(4, gSimulation.limiterCount);
		Assert.Contains(gSimulation.tableItems_Ocean, i => i.prefabName == "Basic" && i.instance != null && i.instance.transform.position.z < -1f);
		game.Run("wait 30");
		Assert.True(cMasterPrefs.Instance.CoinScore > score, "the dozer pushes coins into the collector");
	}

	[Fact]
	public void ATapOutsideTheDropZoneOrWithoutLimitersDropsNothing()
	{
		gSimulation.regenTimer = 1000;
		int coins = cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore;
		game.Run("tap 1200 700");
		gSimulation.limiterCount = 0;
		game.Run("tap 282 198");
		Assert.Equal(coins, cMasterPrefs.Instance.Coins - cMasterPrefs.Instance.CoinScore);
	}

	[Fact]
	public void XpPastTheNextLevelsThresholdLevelsUpAndTheDialogsRewardsSpawn()
	{
		game.CloseDialogs();
		int level = cMasterPrefs.Instance.Level;
		cData.AddXP(gEconomy.levels[level + 1].exp - cMasterPrefs.Instance.XP);
		Assert.Equal(level + 1, cMasterPrefs.Instance.Level);
		game.Run("wait 2");
		Assert.Equal(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		int items = gSimulation.tableItems_Ocean.Count;
		game.Run("click eHudDialogOk");
		Assert.Equal(items + 2, gSimulation.tableItems_Ocean.Count);
		Assert.False(cHudDialogs.dialogBusy);
	}

	[Fact]
	public void TheServersStateIsTakenOnlyWhenItIsFurtherOnAndOfTheSamePlayer()
	{
		cMasterPrefs local = cMasterPrefs.Instance;
		local.UserFbId = "20002";
		string further = local.GetStateJsonForServer().Replace("\"XP\":" + local.XP + ",", "\"XP\":" + (local.XP + 500) + ",");
		string behind = local.GetStateJsonForServer().Replace("\"XP\":" + local.XP + ",", "\"XP\":0,");
		Assert.Equal("local and server facebook Ids mismatch.", local.SetStateFromServerJson(further.Replace("20002", "30003")));
		Assert.Equal("Server State Outdated.", local.SetStateFromServerJson(behind));
		Assert.StartsWith("Unable to parse", local.SetStateFromServerJson("{not json"));
		int xp = local.XP;
		Assert.Equal(string.Empty, local.SetStateFromServerJson(further));
		Assert.Equal(xp + 500, cMasterPrefs.Instance.XP);
		Assert.Equal("20002", cMasterPrefs.Instance.UserFbId);
		cMasterPrefs.Instance.UserFbId = string.Empty;
	}
}
