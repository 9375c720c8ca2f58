/*
 * Click handler that switches the coin lab to its Karma upgrade tab.
 */
using UnityEngine;

public class eKarmaUpgradesClicked : MonoBehaviour {
	void OnClick(){
		cCoinLab.SetTab(UpgradeType.Karma, false);
	}
}
