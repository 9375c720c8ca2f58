// The tables, as cMasterPrefs.TableId numbers them: the ocean (coin) table and the jungle table.
public enum eTableType
{
	Coin = 0,
	Jungle = 1,
}
