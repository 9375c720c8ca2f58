/*
 * Holds only references to the quest scene's objects, assigned in the scene: the jigsawCam camera,
 * the quest and quest-card UI with the questCardCarnivalHF and questCardVodoHF variants, two back
 * buttons, effects, four islands with three locks and four tick sprites, and five jungle arrows;
 * no code runs here.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pQuestReferences : MonoBehaviour
{
	public UICamera jigsawCam;
	public GameObject questUI;
	public GameObject questCardUI;
	public GameObject questCardPanel;
	public GameObject questCardCarnivalHF;
	public GameObject questCardVodoHF;
	public GameObject backBtnQuest;
	public GameObject backBtnCard;
	public GameObject miniFireWorks;
	public GameObject castleJungleUnlockPFX;
	public GameObject pigmeIsland;
	public GameObject angryMonkeyIsland;
	public GameObject fenceIsland;
	public GameObject spirtIsland;
	public GameObject angryMonkeyLock;
	public GameObject fenceLock;
	public GameObject spirtLock;
	public UISprite pigmeTick;
	public UISprite angryMonkeyTick;
	public UISprite fenceTick;
	public UISprite spirtTick;
	public GameObject arrowJungle;
	public GameObject arrowJungle_Pigmy;
	public GameObject arrowJungle_JungleDozer;
	public GameObject arrowJungle_Fence;
	public GameObject arrowJungle_Spirit;
}
