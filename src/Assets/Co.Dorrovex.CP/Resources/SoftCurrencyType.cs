public enum SoftCurrencyType
{
	Coins,
	Bucks,
	GoldBars,
	Diamonds,
	SpinTokens,
	Potions,
}
