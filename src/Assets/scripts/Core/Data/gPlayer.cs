// The older player data (before cMasterPrefs): what cPlayerPrefs loads from the old prefs or the server's
// XML state, and what cMasterPrefs converts from.
public static class gPlayer
{
	public static mPlayer data = new mPlayer();
	public static mPlayerExt dataExt = new mPlayerExt();
	public static mPlayerExt2 dataExt2 = new mPlayerExt2();
	public static mStoredPrizes storedPrizes = new mStoredPrizes();
}
