/// <summary>
/// Declares no members, so its only value is the unnamed default zero.
/// </summary>
public enum SoftCurrencyType
{
}
