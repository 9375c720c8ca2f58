/*
 * Click handler that asks cMainMenu to show the user profile.
 */
using UnityEngine;

public class eProfileClick : MonoBehaviour
{
	private void OnClick()
	{
		cMainMenu.ShowUserProfile();
	}
}
