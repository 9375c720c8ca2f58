// The video ads behind the free shop's "watch a video": loads them on the ad networks and shows the first that
// has one; when no network has a video, the free shop says so.
public class cAdsManager
{
	public static readonly cAdsManager Instance = new cAdsManager();

	private readonly cAdColony adColony = new cAdColony();
	private readonly cAdMobWp8Helper adMobHelper = new cAdMobWp8Helper();

	public void PreLoadAds()
	{
		adColony.LoadVideo();
		adMobHelper.LoadVideo();
	}

	public void ShowAds()
	{
		if ( adColony.IsVideoAvailable() ) adColony.ShowVideo();
		else if ( adMobHelper.IsVideoAvailable() ) adMobHelper.ShowVideo();
		else cFreeShop.NoVideoAvailable();
	}
}
