using System;

// A lab upgrade slot in the old prefs.
public struct mUpgradeSlot
{
	public SlotState slotState;
	public DateTime researchStartTime;
}
