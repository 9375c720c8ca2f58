/*
 * Click component with an assignable hud reference and an empty click handler.
 */
using UnityEngine;

public class eRewardsClick : MonoBehaviour
{
	public GameObject hud;

	private void OnClick()
	{
	}
}
