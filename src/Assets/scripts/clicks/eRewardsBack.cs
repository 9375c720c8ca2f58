/*
 * Sends messages to the hud object to show the HUD and hide the rewards.
 */
using UnityEngine;

public class eRewardsBackClick : MonoBehaviour
{
	public GameObject hud;

	private void OnClick()
	{
		this.hud.SendMessage("ShowHud", true);
		this.hud.SendMessage("ShowRewards", false);
	}
}
