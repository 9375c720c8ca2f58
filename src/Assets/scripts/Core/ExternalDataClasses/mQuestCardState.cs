// A quest card's progress: locked, revealed and which of its twelve cells are unlocked.
public class mQuestCardState
{
	public int Id;
	public bool cardLockState;
	public bool cardRevealState;
	public bool[] cellsStateList = new bool[12];
}
