/*
 * Holds the parts of one slot view: name, level, count, time and cost labels, the research,
 * instant, speed-up and quest buttons, a fill bar and its cover.
 */
using UnityEngine;

// References holder: the scene fills its fields.
public class pSlotReferences : MonoBehaviour
{
	public UILabel lblName;
	public UILabel lblLevel;
	public UILabel lblCount1;
	public UILabel lblCount2;
	public UILabel lblCount3;
	public UILabel lblTime;
	public UILabel lblInstantCost;
	public UILabel lblSpeedUpCost;
	/// <summary>
	/// Ten star slots and three check slots, all null until the scene fills them.
	/// </summary>
	public GameObject[] levelStars = new GameObject[10];
	public GameObject[] checks = new GameObject[3];
	public GameObject btnResearch;
	public GameObject btnInstant;
	public GameObject btnSpeedUp;
	public GameObject btnQuest;
	public GameObject fillBar;
	public GameObject fillBarCover;
	public GameObject maxedOut;
	public GameObject bgNeon;
	public GameObject unlockStates;
}
