using System.Linq;
using Xunit;

[Collection("game")]
public class StartTests
{
	readonly GameSession game;
	public StartTests(GameSession game) { this.game = game; }

	[Fact]
	public void TheEconomyFileIsParsedIntoGEconomy()
	{
		Assert.Equal(100, gEconomy.generalSettings.defaultCoins);
		Assert.Equal(Enumerable.Range(1, 10), gEconomy.levels.Keys.OrderBy(k => k));
		Assert.Equal(300, gEconomy.levels[3].exp);
		Assert.Equal(2, gEconomy.upgradesChip["1_1"].prize1);
		Assert.Equal(1, gEconomy.upgradesChip["1_1"].prize1Count);
		Assert.Equal(12, gEconomy.questCardsList[1].cellsList.Length);
		Assert.Equal((int)gConstants.questCellTypes.kCTCoins, gEconomy.questCardsList[1].cellsList[4].type);
		Assert.Equal(gConstants.kBronzeKey, gEconomy.questCardsList[1].cellsList[4].key);
		Assert.Equal(8, gEconomy.megaWheelSlots.Count);
		Assert.Equal(15, gEconomy.prizeValuesJungle["1"].Coins);
	}

	[Fact]
	public void TheGameStartsOnTheTableWithTheHud()
	{
		string screen = game.Run("show");
		Assert.Contains("UIMainHudReferences/levelText: " + cMasterPrefs.Instance.Level, screen);
		Assert.Matches("UIMainHudReferences/coinText: [0-9]+\n", screen);
		Assert.Contains("UIMainHudReferences/typeName: COIN SHIELD", screen);
		Assert.True(gSimulation.tableItems_Ocean.Count >= 40, "the new player's table starts with the default coins");
	}

	[Fact]
	public void MasterPrefsAreWrittenToDiskAndReadBack()
	{
		cMasterPrefs.Instance.Coins = 321;
		cMasterPrefs.Instance.SetAchievement(7, 2);
		cPrizeData.AddPrize(1, 4, 2);
		game.Run("pause\nresume");
		cMasterPrefs read = game.ReadBackFromDisk();
		Assert.Equal(321, read.Coins);
		Assert.Equal(2, read.GetAchievement(7));
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(1, 4, 2));
		Assert.Equal(gSimulation.tableItems_Ocean.Count(i => i.instance != null), read.OceanTableItems.Count);
	}
}
