// The three coin lab tabs.
public enum UpgradeType
{
	Chip,
	Karma,
	Special,
}
