using UnityEngine;

// References holder: the scene fills its fields.
public class pOriginalPrizeState : MonoBehaviour
{
	/// <summary>
	/// id picks the prize array (1 to 10) and color indexes into it.
	/// </summary>
	public int id;
	public int color;
	/// <summary>
	/// Set once the prize is banked, so later trigger entries skip it.
	/// </summary>
	public bool ignoreTrigger;
}
