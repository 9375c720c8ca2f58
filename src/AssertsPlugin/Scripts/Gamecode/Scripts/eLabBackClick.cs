/*
 * Back button from the lab that tells the HUD object to show the HUD and hide the lab.
 */
using UnityEngine;

public class eLabBackClick : MonoBehaviour {	
	
	public GameObject hud;
	
	void OnClick()
	{
		hud.SendMessage("ShowHud",true);
		hud.SendMessage("ShowLab",false);
	}
}
