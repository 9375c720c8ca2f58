using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DebugUtility;

public class eSpinSlotMachineClick : MonoBehaviour
{
    /// <summary>
    /// Unity stores this field as its enum int, so reordering Type changes what existing objects
    /// are set to.
    /// </summary>
    public Type type;
    private bool handleDragged = false;


    void OnClick()
    {
        // The button path does not check isSpinning here; only the handle path does.
        if (type == Type.btn)
        {
            cSlot.AnimateHandle();
            cSlot.SpinSlots();
        }
    }

    /// <summary>
    /// Start Animationg and spinning operation on the screen by dragging down the handle
    /// </summary>
    /// <param name="touchDelta"></param>
    void OnDrag(Vector2 touchDelta)
    {

		// OnDrag fires repeatedly during one drag, so handleDragged admits only the first call
		// until the delayed spin starts.
		if(cSlot.isSpinning==false && handleDragged==false &&type == Type.handle)        
		{
			handleDragged = true;
            cSlot.AnimateHandle();
            StartCoroutine("StartSpin");
        }
    }

	/// <summary>
	/// Starts spinning the slots.
	/// </summary>
	/// <returns>The spin.</returns>
    IEnumerator StartSpin()
    {
        // The spin starts 0.2 s after the handle animation; the flag is cleared just before it.
        yield return new WaitForSeconds(0.2f);
        handleDragged = false;  
		cSlot.SpinSlots();
    }
    public enum Type
    {
        btn, handle
    };
}
