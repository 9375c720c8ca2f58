/*
 * Wheel spin settings that can be tuned in the inspector. The speed defaults are negative and the
 * deceleration defaults are positive.
 */
using UnityEngine;

public class pWheelSettings : MonoBehaviour
{
	public float spinMaxSpeed = -550.0f;
	public float spinDecel = 90.0f;
	public float spinCoastSpeed = -60.0f;
	public float spinCoastDecel = 14.0f;
	public float spinAudioTickDistance = 22.0f;
}
