/*
 * Holds references for the prize cabinet screen, assigned in the inspector: slot arrays, a scroll
 * detector and drag camera, currency labels, two header-footers, a close button and the sell
 * dialog widgets. It has no logic of its own.
 */
using UnityEngine;

public class pUIPrizeCabinetReferences : MonoBehaviour {
	public GameObject[] slots;
	public GameObject[] Vodooslots;
	public BoxCollider scrollDetector;
	public GameObject dragCamera;
	
	public UILabel coinsLabel;
	public UILabel bucksLabel;
	public GameObject floatingBucks;
	public GameObject floatingCoins;
	
	public GameObject carnivalHF; // header-footer referance
	public GameObject vodoHF; // header-footer referance
	
	public GameObject closeBtn;
	
	public GameObject topNotchA;
	public GameObject topNitchB;
	
	//sell dialog
	public GameObject sellDialog;
	public UILabel dlgPrizeName;
	public UISprite dlgPrizeImg;
	public GameObject dialogBlocker;
	
	public UISprite glowTint;
}
