// Stand-ins for the ad networks (the ads manager, AdColony, AdMob for WP8): no ad is ever available.
using UnityEngine;

public class cAdsManager
{
	public static readonly cAdsManager Instance = new cAdsManager();
	public void PreLoadAds() { Debug.Log("ads: nothing to preload, no ad network here"); }
	public void ShowAds() { Debug.Log("ads: no ad available"); }
}

public class cAdColony { }
public class cAdMobWp8Helper { }
