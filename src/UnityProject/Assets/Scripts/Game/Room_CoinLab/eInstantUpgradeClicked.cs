/*
 * Click handler that passes this button's pButtonIndex index to cCoinLab.DoInstantUpgrade.
 */
using UnityEngine;

using DebugUtility;

public class eInstantUpgradeClicked : MonoBehaviour {
	
	void OnClick(){
		int clickedIndex = gameObject.GetComponent<pButtonIndex>().index;
        cCoinLab.DoInstantUpgrade( clickedIndex );
	}
}
