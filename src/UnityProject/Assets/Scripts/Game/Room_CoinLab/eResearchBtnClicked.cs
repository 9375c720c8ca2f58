/*
 * Click handler that starts research for the slot given by this button's pButtonIndex.
 */
using UnityEngine;

using DebugUtility;

public class eResearchBtnClicked : MonoBehaviour {
	
	void OnClick(){
		int clickedIndex = gameObject.GetComponent<pButtonIndex>().index;
        cCoinLab.StartResearch( clickedIndex );
	}
}
