using System;

// The coin lab's upgrades: each (tab, id) has a level (up to 10) and may be under research.
public static class cUpgradesData
{
	public const int MaxLevel = 10;
	public const int SlotsPerTab = 10;

	// slotState: 0 idle, 1 under research
	public class Upgrade
	{
		public int upgradelevel;
		public int slotState;
		public long researchStartTicks;

		public DateTime GetResearchTime() { return new DateTime( researchStartTicks ); }
	}

	public static Upgrade[] NewSlots()
	{
		Upgrade[] slots = new Upgrade[SlotsPerTab];
		for ( int i = 0; i < slots.Length; i++ ) slots[i] = new Upgrade();
		return slots;
	}

	public static Upgrade GetUpgrade( UpgradeType type, int id )
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		Upgrade[] slots = type == UpgradeType.Chip ? prefs.ChipUpgrades : type == UpgradeType.Karma ? prefs.KarmaUpgrades : prefs.SpecialUpgrades;
		return slots[id - 1];
	}

	public static int GetUpgradeLevel( UpgradeType type, int id ) { return GetUpgrade( type, id ).upgradelevel; }
	public static int GetUpgradeState( UpgradeType type, int id ) { return GetUpgrade( type, id ).slotState; }

	public static void IncrementUpgradeLevel( UpgradeType type, int id )
	{
		Upgrade upgrade = GetUpgrade( type, id );
		if ( upgrade.upgradelevel < MaxLevel ) upgrade.upgradelevel++;
		upgrade.slotState = 0;
		cMasterPrefs.Instance.WriteToDisk();
	}

	public static void StartUpgradeResearch( UpgradeType type, int id )
	{
		Upgrade upgrade = GetUpgrade( type, id );
		upgrade.slotState = 1;
		upgrade.researchStartTicks = DateTime.Now.Ticks;
		cMasterPrefs.Instance.WriteToDisk();
	}

	/// <summary>True when the upgrade can be researched now: not maxed, not under research, and the player
	/// holds the prizes its recipe takes.</summary>
	public static bool IsUpgradeReady( UpgradeType type, int id )
	{
		Upgrade upgrade = GetUpgrade( type, id );
		if ( upgrade.upgradelevel >= MaxLevel || upgrade.slotState == 1 ) return false;
		mRecipe recipe = cData.GetRecipeForUpgrade( type, id, upgrade.upgradelevel );
		return recipe != null && cCoinLab.PlayerHasItems( recipe );
	}
}
