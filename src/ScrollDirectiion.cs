// Which way the prize cabinet scrolls.
public enum ScrollDirectiion
{
	Left,
	Right,
}
