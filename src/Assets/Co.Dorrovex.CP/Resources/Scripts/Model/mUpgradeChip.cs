// A row of [CHIP UPGRADES]: one coin upgrade level, its spawn rate and the prizes its research takes.
public class mUpgradeChip
{
	/// <summary>
	/// Each prizeN goes with prizeNColor and prizeNCount.
	/// </summary>
	public float spawnRate;
	public int quality;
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
