/*
 * Connects a configured product list to in-app billing. It initializes the purchase plugin at
 * start and, once billing reports support, queries the Google inventory for every listed product
 * id. Each successful purchase, each restore and each owned non-consumable found in inventory goes
 * to the matching product's OnPurchaseSucceeded. Products are matched by exact id, and ids not in
 * the list are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class IAPManager : Manager<IAPManager>
{
	public string licenseKey = "Replace Me";
    public List<IAPManagerProduct> products;

	void Start()
	{
		Prime31.IAP.init(licenseKey);
	}

	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += OnBillingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
	}
	
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= OnBillingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
	}

	void OnBillingSupportedEvent()
	{
		RequestProductData();
	}

	/// <summary>
	/// Only purchases in the Purchased state for products marked non-consumable are granted here,
	/// so owned permanent items are reapplied on every inventory query; consumables are left to the
	/// purchase callback.
	/// </summary>
	void QueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		if (Debug.isDebugBuild) 
		{
			Debug.Log (string.Format ("IAPManager: QueryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
			Utils.logObject (purchases);
			Utils.logObject (skus);
		}
		
		foreach (GooglePurchase purchase in purchases)
		{
			print(purchase.productId);
			if(purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				IAPManagerProduct product = GetProductById(purchase.productId);
				if(product != null)
				{
					if(product.isNonConsumable)
						product.OnPurchaseSucceeded();
				}
			}
		}
	}	
	
	/// <summary>
	/// Returns ids in list order, duplicates included; these become the skus sent to the inventory
	/// query.
	/// </summary>
	public List<string> ProductIds()
	{
		List<string> ids = new List<string>();
		foreach (var product in products)
		{
			ids.Add(product.productId);
		}
		return ids;
	}
	
	/// <summary>
	/// A linear search returns the first product whose id matches exactly, or null, which callers
	/// treat as an unknown id and skip.
	/// </summary>
	public IAPManagerProduct GetProductById(string id)
	{
		foreach (var product in products)
		{
			if(product.productId == id)
				return product;
		}
		return null;
	}

	public void RequestProductData()
	{
		string[] skus = ProductIds().ToArray();
		GoogleIAB.queryInventory(skus);
	}

	public void RestoreCompletedTransactions()
	{
        // The callback runs once per restored product id and grants it the same way as a new
        // purchase.
        Prime31.IAP.restoreCompletedTransactions(productId =>
        {
            PurchaseSucceededEvent(productId);
            if (Debug.isDebugBuild)
                Debug.Log("IAPManager: Restored purchased product: " + productId);
           
        });
	}

	void PurchaseSucceededEvent(string productId)
	{
		IAPManagerProduct product = GetProductById(productId);
		if(product != null)
		{
			product.OnPurchaseSucceeded();
		}
	}

	/// <summary>
	/// The product's isNonConsumable flag picks the plugin call, and with it what happens on
	/// failure.
	/// </summary>
	public void PurchaseProduct(IAPManagerProduct product)
	{
		if(product.isNonConsumable)
			PurchaseNonConsumableProduct(product.productId);
		else
			PurchaseConsumableProduct(product.productId);
	}

	void PurchaseConsumableProduct(string productId)
	{
        Prime31.IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            if (didSucceed)
                PurchaseSucceededEvent(productId);
            if (Debug.isDebugBuild)
            {
                Debug.Log("IAPManager: Purchasing product " + productId);
                Debug.Log("IAPManager: Result: " + didSucceed);
            }
        });
	}
	
	void PurchaseNonConsumableProduct(string productId)
	{
        Prime31.IAP.purchaseNonconsumableProduct(productId, (didSucceed, error) =>
        {
            // On failure, querying the inventory again lets an item the user already owns be
            // granted through QueryInventorySucceededEvent.
            if (didSucceed)
                PurchaseSucceededEvent(productId);
            else
                RequestProductData();
            if (Debug.isDebugBuild)
            {
                Debug.Log("IAPManager: Purchasing product " + productId);
                Debug.Log("IAPManager: Result: " + didSucceed);
            }
        });
	}
}
