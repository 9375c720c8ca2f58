/*
 * Click handler that opens the dialog offering the player more coins.
 */
using UnityEngine;

public class eGetMoreCoins : MonoBehaviour {
	
	void OnClick(){				
		cHudDialogs.ShowNeedCoinsDialog();
	}
}
