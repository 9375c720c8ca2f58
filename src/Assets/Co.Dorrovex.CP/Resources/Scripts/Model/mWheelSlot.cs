// A row of [WHEEL GRAND] or [WHEEL MEGA]: a wheel slot, its reward and its angles.
public class mWheelSlot
{
	public int rewardType;
	public int winningId;
	public char winningColor;
	public int quantity;
	public float probability;
	public float startAngle;
	public float endAngle;
}
