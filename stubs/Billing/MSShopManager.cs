// Stand-in for the MSShopManager in-app billing plugin (store purchases on iOS, Google Play, Amazon, WP8).
// No store is reachable here: every purchase fails (purchaseFailedListeners), unless a test's own call to
// PayNextPurchase makes the next one pay.
using System;

public class MSIAPDetail
{
	public string productID;
	public string receipt;
	public string transID;
}

public class MSShopTranResult
{
	public string productId;
	public int errorCode;
}

public static class MSShopManager
{
	public const int FailurePurchaseFailed = 2;

	public static event Action networkUnavailableListeners;
	public static event Action purchasesDisabledListeners;
	public static event Action<MSShopTranResult> purchaseSuccessListeners;
	public static event Action<MSShopTranResult> purchaseFailedListeners;
	public static event Action purchaseCanceledListeners;

	static bool payNext;

	// no store to connect to
	public static void InitializeIOS(string[] productIds) { }
	public static void InitializeGoogle(string licenseKey) { }
	public static void InitializeAmazon(string[] productIds) { }
	public static void InitializeWP8() { }

	/// <summary>Only for tests: the next purchase is paid.</summary>
	public static void PayNextPurchase() { payNext = true; }

	public static void StartPurchase(string productId)
	{
		MSShopTranResult result = new MSShopTranResult { productId = productId };
		if (payNext)
		{
			payNext = false;
			purchaseSuccessListeners?.Invoke(result);
			return;
		}
		result.errorCode = FailurePurchaseFailed;
		purchaseFailedListeners?.Invoke(result);
	}

	/// <summary>The receipts waiting for the server's check: none, as no purchase is paid here.</summary>
	public static void PerformQueueValidationFromServer() { }

	/// <summary>The server's verdict on a receipt.</summary>
	public static void PurchaseVerifiedCE(MSIAPDetail detail, bool verified)
	{
		if (!verified) purchaseFailedListeners?.Invoke(new MSShopTranResult { productId = detail.productID, errorCode = FailurePurchaseFailed });
	}
}
