// A row of [QUEST CARDS]: a quest card and its twelve cells.
public class mQuestCard
{
	public int id;
	public mQuestCell[] cellsList;
}
