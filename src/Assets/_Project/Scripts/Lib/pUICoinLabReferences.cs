/*
 * Holds the coin lab screen's parts: slot sets for the coin, karma and special tabs, the tab
 * objects, a dollars label, background and scroller cameras with a scroll detector, backdrop
 * sprites, and the info, need-dollars and need-recipe dialogs.
 */
using System.Collections.Generic;
using UnityEngine;

// References holder: the scene fills its fields.
public class pUICoinLabReferences : MonoBehaviour
{
	/// <summary>
	/// The three tab sets start with ten, four and three null entries.
	/// </summary>
	public List<GameObject> coin_slot_set = new List<GameObject>( new GameObject[10] );
	public List<GameObject> karma_slot_set = new List<GameObject>( new GameObject[4] );
	public List<GameObject> special_slot_set = new List<GameObject>( new GameObject[3] );
	public GameObject tab_coins;
	public GameObject tab_karma;
	public GameObject tab_special;
	public UILabel dollars;
	public UICamera camBackground;
	public UICamera camScroller;
	public GameObject draggable_camera;
	public BoxCollider scrollDetector;
	public UISprite back_button_bg;
	public UISprite bgChessTexture;
	public UISprite bgGlowLeft;
	public GameObject infoDialog;
	public GameObject infoDlgBg;
	public GameObject infoText;
	public GameObject[] dlgNeedDollarsRegular = new GameObject[2];
	public GameObject[] dlgNeedDollarsTweenables = new GameObject[2];
	public GameObject[] dlgNeedRecipeRegular = new GameObject[2];
	public GameObject[] dlgNeedRecipeTweenables = new GameObject[2];
}
