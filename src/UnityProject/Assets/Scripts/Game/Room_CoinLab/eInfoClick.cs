/*
 * Click handler that logs the click and opens the coin lab info dialog for the slot set in
 * sloteId.
 */
using UnityEngine;

public class eInfoClick : MonoBehaviour {
	public int sloteId;
	void OnClick(){
		DebugUtility.Debug.Log("InfoClicked");
		cCoinLab.ShowInfoDialog(sloteId);
		
	}
}
