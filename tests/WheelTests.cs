/*
 * Drives the grand wheel through scripted UI commands on a shared game session, then checks the
 * currencies, spin tokens and active screen. One test spends a token, waits for the wheel to stop
 * and matches the payout to the slot holding its final angle. The other checks that spinning with
 * no token opens the shop and changes nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class WheelTests
{
	readonly GameSession game;
	public WheelTests(GameSession game) { this.game = game; }

	/// <summary>
	/// The order matters: index i is compared with reward type i + 1, so coins match reward type 1.
	/// </summary>
	int[] Currencies() { cMasterPrefs p = cMasterPrefs.Instance; return new[] { p.Coins, p.Dollars, p.GoldBars, p.Diamonds }; }

	[Fact]
	public void ASpinSpendsOneTokenAndPaysTheSlotTheWheelRestsIn()
	{
		game.CloseDialogs();
		gSimulation.regenTimer = 1000;
		cMasterPrefs.Instance.SpinTokens = 2;
		Assert.Contains("SceneGrandWheel/wheelTokenCount: 2", game.Run("click eSpinClick\nwait 1\nshow"));
		int[] before = Currencies();
		game.Run("click eWheelSpinClick\nwait 1");
		Assert.True(cWheel.spinOn);
		// A second spin click, a close click and a back step while the wheel turns must neither
		// spend another token nor leave the wheel screen.
		game.Run("click eWheelSpinClick\nclick eWheelCloseClick\nback");
		Assert.Equal(1, cMasterPrefs.Instance.SpinTokens);
		Assert.Equal(cUI.UI.grandWheel, cUI.activeId);

		string screen = game.Run("wait 12\nshow");
		Assert.False(cWheel.spinOn);
		float angle = GameObject.Find("wheel").transform.localEulerAngles.z;
		// Single throws unless exactly one slot's half-open range holds the angle; an angle of 95
		// with a 90–135 slot picks that slot.
		mWheelSlot won = gEconomy.standardWheelSlots.Values.Single(s => s.startAngle <= angle && angle < s.endAngle);
		int[] after = Currencies();
		// Only the won currency rises by the slot's quantity, and every other currency stays the
		// same.
		for (int i = 0; i < after.Length; i++)
			Assert.Equal(before[i] + (won.rewardType == i + 1 ? won.quantity : 0), after[i]);
		Assert.Contains("SceneGrandWheel/wheelTokenCount: 1", screen);
		game.Run("click eWheelCloseClick");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
	}

	[Fact]
	public void ASpinWithNoTokenSpendsNothingAndOpensTheShop()
	{
		game.CloseDialogs();
		cMasterPrefs.Instance.SpinTokens = 0;
		int[] before = Currencies();
		game.Run("click eSpinClick\nwait 1\nclick eWheelSpinClick\nwait 1");
		Assert.False(cWheel.spinOn);
		Assert.Equal(0, cMasterPrefs.Instance.SpinTokens);
		Assert.Equal(before, Currencies());
		Assert.Equal(cUI.UI.shop, cUI.activeId);
		game.Run("click eShopCloseClicked");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
	}
}
