// Stand-ins for the video ad networks behind the game's cAdsManager (AdColony, AdMob for WP8): no network is
// reachable here, so no video is ever loaded or available.
public class cAdColony
{
	public void LoadVideo() { }
	public bool IsVideoAvailable() { return false; }
	public void ShowVideo() { }
}

public class cAdMobWp8Helper
{
	public void LoadVideo() { }
	public bool IsVideoAvailable() { return false; }
	public void ShowVideo() { }
}
