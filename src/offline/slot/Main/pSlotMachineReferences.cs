/*
 * Gathers the slot machine scene's reels, buttons, pay table controller, handle and coming-soon
 * tweens, currency and bet labels, win displays, touch blocker and top-up dialogs in one
 * component, so the slot code reaches them through a single reference.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pSlotMachineReferences : MonoBehaviour
{
	/// <summary>
	/// Starts with three empty reel slots.
	/// </summary>
	public GameObject[] reels = new GameObject[3];
	public UIButton spinButton;
	public UIButton payTableBtn;
	public UIButton betBucksButton;
	public UIButton betGoldBarsButton;
	public ePayTableDlg payTableDlgController;
	public TweenRotation handleAnimation;
	public TweenScale comingSoonAnim;
	public UILabel lblCoins;
	public UILabel lblBucks;
	public UILabel lblGoldBars;
	public UILabel lblDiamonds;
	public UILabel lblPotion;
	public UILabel lblTokens;
	public UILabel lblBetAmount;
	public UILabel lblBetFactorCountMachine;
	public UILabel winningLabel;
	public UILabel WinPrizeLabel;
	public UISprite betMode;
	public UISprite betModeTotal;
	public UISprite winningSmallSprite;
	public GameObject winTitle;
	public GameObject normalTitle;
	public GameObject winningBoxes;
	public GameObject winningSlotAnimation_1;
	public GameObject winningSlotAnimation_2;
	public GameObject winningSlotAnimation_3;
	public GameObject touchBlocker;
	public GameObject moreGoldBarDlg;
	public GameObject moreBuckBarDlg;
}
