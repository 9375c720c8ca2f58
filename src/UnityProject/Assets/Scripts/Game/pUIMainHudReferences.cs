/*
 * Holds references for the main HUD, assigned in the inspector: coin and regen labels, limiters,
 * XP fill, karma fill stages, score, the karma potion button, prize-bar widgets, offer buttons and
 * the quest counter. It has no logic; other code reads and toggles these, and an unassigned field
 * is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class pUIMainHudReferences : MonoBehaviour
{
    public List<GameObject> defaultDeactivationList;

    public UILabel coinText;
    public UILabel regenText;
    public GameObject plateGlow;
    public GameObject counter_Glow;
    /// <summary>
    /// Five limiter objects, numbered 1 to 5.
    /// </summary>
    public GameObject limiter1;
    public GameObject limiter2;
    public GameObject limiter3;
    public GameObject limiter4;
    public GameObject limiter5;
    public GameObject starOff;
    public GameObject plusOne;
    public GameObject plusOneMax;

    /// <summary>
    /// xpFill is a UIFilledSprite, so XP progress is shown through its fill amount.
    /// </summary>
    public UIFilledSprite xpFill;
    public UILabel levelText;
    /// <summary>
    /// Karma fill objects numbered 0 to 3, plus a background for stage 3.
    /// </summary>
    public GameObject karmaFill0Obj;
    public GameObject karmaFill1Obj;
    public GameObject karmaFill2Obj;
    public GameObject karmaFill3Obj;
    public GameObject karmaFill3BG;
    
    public GameObject karmaBg;
    
    public GameObject karmaNeon;
    
    /// <summary>
    /// karmaBlink is an eKarmaBlink component reference, not a GameObject.
    /// </summary>
    public eKarmaBlink karmaBlink;
    public GameObject menuMegaspinSaleBanner;
    
    public UIPanel panel;
    
    public GameObject devBtnSpawner;
    public GameObject devBtnEditor;
    
    public GameObject tapHere;
    
    public GameObject ZombieWarning;

    public GameObject upgradeInprogressAnim;

    public UILabel score;
    public GameObject scoreCrown;

    public GameObject karmaPotionBtn;
	public UILabel karmaPotionCount;
	public GameObject karmaPotionBtnCount;
	
	//Vodoo references
	public GameObject nextPrizeAnchor;
	public GameObject nextPrize2D;
	/// <summary>
	/// The prize dropper progress is another UIFilledSprite.
	/// </summary>
	public UIFilledSprite prizeDropperFill;
	public GameObject giftBox;
	public GameObject prizeBarGlow;
	public UISprite type_img;
	public GameObject disabled_state;
	public GameObject karmaBtn;
	public UILabel typeName;
	public GameObject superLabel;
	public GameObject freeCupidBtn;
	
	public GameObject specialOfferBtn;
	public GameObject bumperOfferBtn;
	public GameObject tutorialArrow;
	
	//Quest
	public GameObject questCounterParent;
	public UILabel questCounterLabel;
}
