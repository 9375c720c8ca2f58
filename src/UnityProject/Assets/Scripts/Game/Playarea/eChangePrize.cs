/*
 * Click handler that opens the dialog for changing the upcoming prize.
 */
using UnityEngine;

public class eChangePrize : MonoBehaviour {
	void OnClick () {
		cHudDialogs.ShowChangeUpcomingDialog();
	}
}
