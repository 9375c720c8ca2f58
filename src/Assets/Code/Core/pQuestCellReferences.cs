/*
 * Holds the parts of one quest card cell: a cost label, a green tick, a sprite for each reward
 * kind, and star sprites grouped by count.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pQuestCellReferences : MonoBehaviour
{
	public UILabel costLabel;
	public UISprite greenTick;
	public UISprite chipImage;
	public UISprite prizeImage;
	public UISprite coinImage;
	public UISprite buckImage;
	public UISprite goldBarImage;
	public UISprite Diamondimage;
	/// <summary>
	/// Eight star objects; each starN array starts with N null sprite slots, from one to eight.
	/// </summary>
	public GameObject[] StarObjects = new GameObject[8];
	public UISprite[] star1 = new UISprite[1];
	public UISprite[] star2 = new UISprite[2];
	public UISprite[] star3 = new UISprite[3];
	public UISprite[] star4 = new UISprite[4];
	public UISprite[] star5 = new UISprite[5];
	public UISprite[] star6 = new UISprite[6];
	public UISprite[] star7 = new UISprite[7];
	public UISprite[] star8 = new UISprite[8];
}
