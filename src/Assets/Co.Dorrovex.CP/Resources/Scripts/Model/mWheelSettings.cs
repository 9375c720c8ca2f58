// [WHEEL GENERAL] of the economy file.
public class mWheelSettings
{
	public float spinTokenSpawnProb;
}
