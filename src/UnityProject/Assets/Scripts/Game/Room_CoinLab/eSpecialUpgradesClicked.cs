/*
 * Click handler that switches the coin lab to its Special upgrade tab.
 */
using UnityEngine;

public class eSpecialUpgradesClicked : MonoBehaviour {
	void OnClick(){
		cCoinLab.SetTab(UpgradeType.Special, false);
	}
}
