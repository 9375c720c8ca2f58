using UnityEngine;

// References holder: the scene fills its fields.
public class pCoinState : MonoBehaviour
{
	public bool canPlaySound;
	public bool playLongDropSound;
	/// <summary>
	/// Set by eMagnetInner while the coin is inside a magnet trigger.
	/// </summary>
	public bool touchingMagnet;
}
