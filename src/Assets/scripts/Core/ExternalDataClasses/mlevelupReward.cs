/// <summary>
/// Pairs a level-up reward kind with a chip id.
/// </summary>
public class mlevelupReward : object {

 public enum RewardType {
  potion,
  coins25,
	chips,
	token
 };
	public RewardType rewardType;
	public int chipId;
}
