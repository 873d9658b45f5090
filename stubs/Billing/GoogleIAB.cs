// Stand-in for the Google Play billing plug-in: the store's side of it. Nothing is ever paid
// here, so the store answers unpaid (an empty inventory, purchases that fail) unless a test's
// own call marks a product paid. A paid product can then be bought; a non-consumable one stays
// owned, so the inventory lists it and a restore hands it back.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	static bool _isSetUp = false;
	static List<string> _paid = new List<string>();
	static List<string> _owned = new List<string>();

	/// <summary>
	/// For tests only: the store takes payment for this product from now on.
	/// </summary>
	public static void MarkPaidForTest(string productId)
	{
		if(!_paid.Contains(productId))
			_paid.Add(productId);
	}

	/// <summary>
	/// For tests only: forgets what was paid and what is owned.
	/// </summary>
	public static void ResetForTest()
	{
		_paid.Clear();
		_owned.Clear();
	}

	/// <summary>
	/// Raises queryInventorySucceededEvent with the owned products among the skus and one
	/// GoogleSkuInfo per sku; raises nothing before billing is set up.
	/// </summary>
	public static void queryInventory(string[] skus)
	{
		if(!_isSetUp)
		{
			Debug.Log("GoogleIAB: queryInventory before billing is set up");
			return;
		}

		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		if(skus != null)
		{
			foreach(string sku in skus)
			{
				skuInfos.Add(new GoogleSkuInfo(sku));
				if(_owned.Contains(sku))
					purchases.Add(new GooglePurchase(sku, GooglePurchase.GooglePurchaseState.Purchased));
			}
		}
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skuInfos);
	}

	internal static void SetUp(string publicKey)
	{
		_isSetUp = true;
		GoogleIABManager.RaiseBillingSupported();
	}

	/// <summary>
	/// Answers null when the purchase went through, else the error.
	/// </summary>
	internal static string Purchase(string productId, bool isNonConsumable)
	{
		string error = null;
		if(!_isSetUp)
			error = "billing is not set up";
		else if(productId == null || !_paid.Contains(productId))
			error = "payment declined";

		if(error != null)
		{
			Device.Show("Google Play: purchase of " + productId + " failed");
			return error;
		}

		if(isNonConsumable && !_owned.Contains(productId))
			_owned.Add(productId);
		Device.Show("Google Play: purchase of " + productId + " succeeded");
		return null;
	}

	internal static List<string> Owned()
	{
		if(!_isSetUp)
			return new List<string>();
		return new List<string>(_owned);
	}
}
