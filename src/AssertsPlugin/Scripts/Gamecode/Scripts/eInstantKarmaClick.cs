using UnityEngine;

public class eInstantKarmaClick : MonoBehaviour {	
	
	public int karmaType;
	
	void OnClick()
	{
		// Clears the menu redirect, then passes this button's karmaType on.
		gSimulation.isMenuRedirected = false;
		cInstantKarma.GetInstantKarma(karmaType);		
	}
}
