/*
 * Click handler that switches the coin lab to its Chip upgrade tab.
 */
using UnityEngine;

public class eCoinUpgradesClicked : MonoBehaviour {
	void OnClick(){
		cCoinLab.SetTab(UpgradeType.Chip, false);
	}
}
