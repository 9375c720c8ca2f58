using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared lookup tables. Upgrades and prize values are keyed by string; wheel slots, levels,
/// speed-ups and quest cards by int. Every table starts empty, so indexer lookups made before
/// loading throw KeyNotFoundException.
/// </summary>
public static class gEconomy
{
	//General Settings Holder
	public static mGeneralSettings		generalSettings = new mGeneralSettings();

	//Prize Values List
	public static Dictionary<string, mUpgradeChip>		upgradesChip = new Dictionary<string, mUpgradeChip>();
	public static Dictionary<string, mUpgradeKarma>		upgradesKarma = new Dictionary<string, mUpgradeKarma>();
	public static Dictionary<string, mUpgradeSpecial>	upgradesSpecial = new Dictionary<string, mUpgradeSpecial>();

	//Loot Wheel Settings
	public static mWheelSettings	wheelSettings = new mWheelSettings();
	public static Dictionary<int, mWheelSlot>	standardWheelSlots = new Dictionary<int, mWheelSlot>();
	public static Dictionary<int, mWheelSlot>	megaWheelSlots = new Dictionary<int, mWheelSlot>();

	//Zoo Lab Level Settings
	public static Dictionary<int, mLevel>	levels = new Dictionary<int, mLevel>();

	//Lab Research Speed-up Settings
	public static Dictionary<int, mResearchSpeedup>	researchSpeedups = new Dictionary<int, mResearchSpeedup>();

	//prize values of each level in ocean island
	public static Dictionary<string, mPrizeValues>	prizeValuesOcean = new Dictionary<string, mPrizeValues>();

	//prize values of each level in jungle island
	public static Dictionary<string, mPrizeValues>	prizeValuesJungle = new Dictionary<string, mPrizeValues>();

	//Quest Settings
	public static Dictionary<int, mQuestCard> questCardsList = new Dictionary<int, mQuestCard>();
}
