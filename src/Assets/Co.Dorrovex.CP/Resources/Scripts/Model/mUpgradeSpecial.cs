// A row of [SPECIAL UPGRADES]: one special upgrade level and the prizes its research takes.
public class mUpgradeSpecial
{
	/// <summary>
	/// Each prizeN goes with prizeNColor and prizeNCount.
	/// </summary>
	public int prize1;
	public char prize1Color;
	public int prize2;
	public char prize2Color;
	public int prize3;
	public char prize3Color;
	public float value1;
	public float value2;
	public int prize1Count;
	public int prize2Count;
	public int prize3Count;
}
