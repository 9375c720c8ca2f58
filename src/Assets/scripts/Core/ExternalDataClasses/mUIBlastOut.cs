/*
 * Hides or shows a UI object by setting its UIAnchor's vertical relative offset, and records the
 * state in active.
 */
using UnityEngine;

public class mUIBlastOut
{
	UIAnchor anchor;
	TweenAnchor tween;
		
	public bool active;
	
	public mUIBlastOut(GameObject ui)
	{
		anchor = ui.GetComponent<UIAnchor>();
		
		active = true;
		
		tween = ui.GetComponent<TweenAnchor>();
	}
	
	#region Interface
	public void Hide()
	{
		active = false;
		
         anchor.relativeOffset.y = -40;
		if(tween != null)
		{
			tween.enabled = false;
		}
	}
	
	public void Show()
	{
		active = true;

         // =- 0.12f assigns negative 0.12; it is not a subtraction.
         anchor.relativeOffset.y =- 0.12f;
	}
	
	public void SetAnchorX(float x)
	{
		anchor.relativeOffset.x = x;
	}
	#endregion
}
