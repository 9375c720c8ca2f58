/*
 * Developer test-panel handlers that change saved player state directly and then call
 * cPlayerEditor.Refresh so the editor shows the new values. Most write through
 * cMasterPrefs.Instance or call cUpgradesData.IncrementUpgradeLevel with a fixed type and index.
 * The prize buttons add one fixed prize id at indexes 0, 1 and 2 on the current table. Amounts are
 * either hard-coded or come from public fields that the Inspector can override. A few handlers
 * redraw HUD parts instead of refreshing the editor, and the reset handler acts only in
 * development builds.
 */
using UnityEngine;

public class eEditorSceneLoaded : MonoBehaviour
{
	private void Awake()
	{
		// Opens the player editor when this component wakes, so the editor is set up before any
		// button here is clicked.
		cPlayerEditor.OnOpen();
	}
}

public class eOtherMaxKarma : MonoBehaviour
{
	private void OnClick()
	{
        // Adds the maximum karma from the economy's general settings, then redraws the karma fill
        // so the HUD matches; the player editor is not refreshed.
        cData.AddKarma(gEconomy.generalSettings.maxKarma);
        cHud.UpdateKarmaFill(true);
	}
}

public class eOtherReset : MonoBehaviour
{
	public void OnClick()
	{
		// Does nothing outside development builds; in them it refreshes the editor and then quits
		// the application.
		if (gSimulation.isDevelopmentBuild)
		{
			cPlayerEditor.Refresh();
			Application.Quit();
		}
	}
}

public class ePLusLevelQuake : MonoBehaviour
{
	private void OnClick()
	{
        // The upgrade type and index passed here, not the class name, decide which upgrade rises;
        // ePlusLevelKarma, for instance, raises Chip index 4.
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 2);
        cPlayerEditor.Refresh();
    }
}

public class ePlusBonus : MonoBehaviour
{
	/// <summary>
	/// count defaults to 0, so this button adds no gold bars until a value is set in the Inspector.
	/// </summary>
	public int count;

	private void OnClick()
	{
		cMasterPrefs.Instance.GoldBars += this.count;
		cPlayerEditor.Refresh();
	}
}

public class ePlusCoin100 : MonoBehaviour
{
	/// <summary>
	/// Inspector value; 100 coins per click unless overridden.
	/// </summary>
	public int increment = 100;

	private void OnClick()
    {
        cMasterPrefs.Instance.Coins += increment;
        cPlayerEditor.Refresh();
    }
}

public class ePlusCoins1 : MonoBehaviour
{
	/// <summary>
	/// Adds to CoinScore rather than Coins; 1000 per click unless the Inspector value is changed.
	/// </summary>
	public int coinsToAward = 1000;

	private void OnClick()
	{
		cMasterPrefs.Instance.CoinScore += this.coinsToAward;
		cPlayerEditor.Refresh();
	}
}

public class ePlusCoins10 : MonoBehaviour
{
	private void OnClick()
	{
		// Fixed step of 10 coins, with no Inspector field to change it.
		cMasterPrefs.Instance.Coins += 10;
		cPlayerEditor.Refresh();
	}
}

public class ePlusDiamonds : MonoBehaviour
{
	/// <summary>
	/// Defaults to 0, so the button adds no diamonds until a value is set in the Inspector.
	/// </summary>
	public int count;

	private void OnClick()
	{
		cMasterPrefs.Instance.Diamonds += count;
		cPlayerEditor.Refresh();
	}
}

public class ePlusDollars1 : MonoBehaviour
{
	private void OnClick()
	{
		cMasterPrefs.Instance.Dollars++;
		cPlayerEditor.Refresh();
	}
}

public class ePlusDollars10 : MonoBehaviour
{
	private void OnClick()
	{
		cMasterPrefs.Instance.Dollars += 10;
		cPlayerEditor.Refresh();
	}
}

public class ePlusDollars100 : MonoBehaviour
{
	/// <summary>
	/// 100 dollars per click unless overridden in the Inspector.
	/// </summary>
	public int amount = 100;

	private void OnClick()
	{
		cMasterPrefs.Instance.Dollars += this.amount;
		cPlayerEditor.Refresh();
    }
}

public class ePlusKarma1 : MonoBehaviour
{
	private void OnClick()
	{
        // Adds 1 to the current table's karma fill, unlike eOtherMaxKarma, which goes through
        // cData.AddKarma.
        cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(1f);
        cPlayerEditor.Refresh();
	}
}

public class ePlusKarma10 : MonoBehaviour
{
	private void OnClick()
	{
        cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(10f);
        cPlayerEditor.Refresh();
	}
}

public class ePlusLevel1 : MonoBehaviour
{
	private void OnClick()
	{
		cPlayerEditor.IncPlayerLevel(1);
		cPlayerEditor.Refresh();
	}
}

public class ePlusLevel10 : MonoBehaviour
{
	/// <summary>
	/// Levels added per click; 10 unless overridden.
	/// </summary>
	public int increment = 10;

	private void OnClick()
	{
		cPlayerEditor.IncPlayerLevel(this.increment);
		cPlayerEditor.Refresh();
	}
}

public class ePlusLevelBlitz : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 5);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelBonus : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 1);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelCage : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 1);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelCannon : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 4);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelCap : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 2);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelComet : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 6);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelDollar : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 9);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelDozer : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 3);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelJoker : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 10);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelKarma : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 4);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelLuckCoins : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 4);
        cPlayerEditor.Refresh();
	}
}

public class ePlusLevelLuckPrize : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 3);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelMagnet : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 3);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelPortal : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 7);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelPrize : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 8);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelRegen : MonoBehaviour
{
	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 1);
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelTornado : MonoBehaviour
{
	private void OnClick()
	{
        // Raises the first powerup level directly in saved prefs rather than through
        // cUpgradesData, and checks no bound here.
        cMasterPrefs.Instance.PowerupLevels[0]++;
        cPlayerEditor.Refresh();
    }
}

public class ePlusLevelXP : MonoBehaviour
{
	public int increase = 1;

	private void OnClick()
	{
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 2);
        cPlayerEditor.Refresh();
    }
}

public class ePlusPotion : MonoBehaviour
{
	/// <summary>
	/// Defaults to 0, so no instant karma potions are added until a value is set in the Inspector.
	/// </summary>
	public int count;

	private void OnClick()
	{
		cMasterPrefs.Instance.InstantKarmaCount += this.count;
		cPlayerEditor.Refresh();
	}
}

public class ePlusSpins1 : MonoBehaviour
{
	private void OnClick()
	{
		cMasterPrefs.Instance.SpinTokens++;
		cPlayerEditor.Refresh();
	}
}

public class ePlusSpins10 : MonoBehaviour
{
	/// <summary>
	/// Spin tokens per click; 10 unless overridden.
	/// </summary>
	public int count = 10;

	private void OnClick()
	{
		cMasterPrefs.Instance.SpinTokens += this.count;
		cPlayerEditor.Refresh();
    }
}

public class ePlusXP1 : MonoBehaviour
{
	private void OnClick()
	{
		cMasterPrefs.Instance.XP++;
		cPlayerEditor.Refresh();
    }
}

public class ePlusXP10 : MonoBehaviour
{
	private void OnClick()
	{
		cMasterPrefs.Instance.XP += 10;
		cPlayerEditor.Refresh();
    }
}

public class ePlusXP100 : MonoBehaviour
{
	/// <summary>
	/// XP per click; 100 unless overridden.
	/// </summary>
	public int increment = 100;

	private void OnClick()
	{
		cMasterPrefs.Instance.XP += this.increment;
		cPlayerEditor.Refresh();
    }
}

public class ePrizeBar : MonoBehaviour
{
	private void OnClick()
	{
        // Adds prize-dropper coins and redraws the dropper bar; unlike most handlers here, it
        // leaves the editor unrefreshed.
        cData.AddPrizeDropperCoins();
        cHud.UpdatePrizeDropperBar();
    }
}

public class ePrizeBoom : MonoBehaviour
{
	private void OnClick()
	{
        // Adds prize id 3 at indexes 0, 1 and 2 on the current table; each single-prize handler
        // below follows the same pattern with its own id.
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 3, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 3, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 3, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeCandy : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 1, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 1, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 1, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeCar : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 8, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 8, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 8, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeChoco : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 4, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 4, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 4, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeClock : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 6, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 6, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 6, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeJester : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 10, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 10, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 10, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizeMaxOut : MonoBehaviour
{
	/// <summary>
	/// Number of passes over all prize ids; the default is 5.
	/// </summary>
	public int amount = 5;

	private void OnClick()
	{
		// The table id is read once, so every call in the loops targets the same table.
		int tableId = cMasterPrefs.Instance.TableId;
		for (int i = 0; i < this.amount; i++)
		{
			// With amount 5, this makes 5 × 10 × 3 = 150 AddPrize calls, covering ids 1 to 10 at
			// indexes 0 to 2.
			for (int j = 1; j <= 10; j++)
			{
				cPrizeData.AddPrize(tableId, j, 0);
				cPrizeData.AddPrize(tableId, j, 1);
				cPrizeData.AddPrize(tableId, j, 2);
			}
		}
		cPlayerEditor.Refresh();
	}
}

public class ePrizeMonkey : MonoBehaviour
{
	private void OnClick()
	{
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 9, 0);
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 9, 1);
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 9, 2);
		cPlayerEditor.Refresh();
	}
}

public class ePrizePanda : MonoBehaviour
{
	private void OnClick()
	{
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 7, 0);
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 7, 1);
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 7, 2);
		cPlayerEditor.Refresh();
	}
}

public class ePrizePenguin : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 5, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 5, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 5, 2);
        cPlayerEditor.Refresh();
	}
}

public class ePrizePuppy : MonoBehaviour
{
	private void OnClick()
	{
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 2, 0);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 2, 1);
        cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, 2, 2);
        cPlayerEditor.Refresh();
	}
}

public class eResetPrizeBar : MonoBehaviour
{
	private void OnClick()
	{
		// Zeroes the dropper coins without calling cHud.UpdatePrizeDropperBar, unlike ePrizeBar.
		cMasterPrefs.Instance.PrizeDropperCoins = 0;
	}
}

public class eSetKarma : MonoBehaviour
{
	/// <summary>
	/// Karma type to apply to the current table; defaults to 0.
	/// </summary>
	public int karmaType;

	private void OnClick()
	{
		cTableCurrentKarmas.SetKarmaTypeForCurrentTable(this.karmaType);
		// Reopens the HUD so it reflects the table's new karma type.
		cHud.OnOpen();
	}
}

public class eTemp : MonoBehaviour
{
	public void OnClick()
	{
	}
}
