/*
 * Click handler that requests the instant karma power set by karmaType in the inspector.
 */
using UnityEngine;

using DebugUtility;

public class eDlgInstantKarmaClick : MonoBehaviour {
    public int karmaType;
	
	void OnClick(){
        cInstantKarma.GetInstantKarma(karmaType);
	}
}
