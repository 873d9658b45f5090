// Stand-in for the Google Play billing plug-in: its events, raised by GoogleIAB.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	internal static void RaiseBillingSupported()
	{
		if(billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if(queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}
}
