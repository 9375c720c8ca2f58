/*
 * Plain data record for one player: settings flags, currencies, level and XP, per-feature upgrade
 * levels, saved table and dozer state, karma, and stored prize and upgrade slots. It has no
 * methods, so nothing here validates values or keeps fields consistent with each other.
 */
using UnityEngine;
	
public class mPlayer
{
	public bool inTutorialMode;
	public int tutorialId;
	public bool soundOn;
	public bool notificationsOn;

	public int dollars;
	public int coins;
	
	public int level;
	public int xp;

	public int spinTokens;

	public int levelBonusCoin;
	public int levelXPCoin;
	public int levelMagnetCoin;
	public int levelKarmaCoin;

	public int levelCoinBlitz;
	public int levelCometCoin;
	public int levelSidePortalCoin;

	public int levelPrizeCoin;
	public int levelPremiumCoin;
	public int levelJokerCoin;

	public int levelCoinRegenTime;
	public int levelCoinRegenTotal;

	public int levelPrizeLuck;
	public int levelSpecialCoinLuck;

	public int levelPowerupCoinCage;
	public int levelPowerupCoinQuake;
	public int levelPowerupMegaDozer;
	public int levelPowerupCoinCannon;

	/// <summary>
	/// Has no initializer, so tableItems is null until assigned.
	/// </summary>
	public System.Collections.Generic.List<mTableItem> tableItems;
	
	public Vector3 dozerPos;
	public float karma;
	public int karmaType;
	
	/// <summary>
	/// Each prize array is allocated at length three with default elements; only the arrays
	/// themselves are created here.
	/// </summary>
	public mPrizeStored[] prize1 = new mPrizeStored[3];
	public mPrizeStored[] prize2 = new mPrizeStored[3];
	public mPrizeStored[] prize3 = new mPrizeStored[3];
	public mPrizeStored[] prize4 = new mPrizeStored[3];
	public mPrizeStored[] prize5 = new mPrizeStored[3];

	public mPrizeStored[] prize6 = new mPrizeStored[3];
	public mPrizeStored[] prize7 = new mPrizeStored[3];
	public mPrizeStored[] prize8 = new mPrizeStored[3];
	public mPrizeStored[] prize9 = new mPrizeStored[3];
	public mPrizeStored[] prize10 = new mPrizeStored[3];
	
	/// <summary>
	/// Fixed lengths of 10, 4 and 4; indexing past them throws.
	/// </summary>
	public mUpgradeSlot[] coinUpgrades = new mUpgradeSlot[10];
	public mUpgradeSlot[] karmaUpgrades = new mUpgradeSlot[4];
	public mUpgradeSlot[] specialUpgrades = new mUpgradeSlot[4];
}
