/*
 * Gathers the quest scene's dialog objects, count labels, chip and prize sprites, stars and the
 * upgrade button script in one component, so other code reaches them through a single reference.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pQuestDialogReferences : MonoBehaviour
{
	public GameObject blocker;
	public GameObject CoinDialog;
	public GameObject bucksDialog;
	public GameObject goldBarsDialog;
	public GameObject diamondDialog;
	public GameObject prizesDialog;
	public GameObject upgradesDialog;
	public GameObject lockedIslandDialog;
	public GameObject jungleLockedDialog;
	public GameObject jungleUnlockedDialog;
	public GameObject cellRevealEffect;
	public UILabel count;
	public UILabel countCoins;
	public UILabel countBucks;
	public UILabel countGoldBars;
	public UILabel countDiamonds;
	public UILabel upgradeName;
	public UISprite chip_img;
	public UISprite prize_img;
	/// <summary>
	/// Starts with eight empty star slots.
	/// </summary>
	public GameObject[] stars = new GameObject[8];
	public eDialogPrizeClick upgradeNowClickScript;
}
