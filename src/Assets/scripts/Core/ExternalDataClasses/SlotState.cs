// State of a lab upgrade slot in the old prefs.
public enum SlotState
{
	none,
	researching,
	ready,
}
