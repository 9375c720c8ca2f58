/*
 * Click handler that passes this button's pButtonIndex index to cCoinLab.DoSpeedUpUpgrade.
 */
using UnityEngine;

using DebugUtility;

public class eSpeedUpBtnClicked : MonoBehaviour {
		
	void OnClick(){
		int clickedIndex = gameObject.GetComponent<pButtonIndex>().index;
        cCoinLab.DoSpeedUpUpgrade( clickedIndex );
	}
}
