using UnityEngine;

/// <summary>
/// A product IAPManager sells; buying any of them removes the ads.
/// </summary>
[System.Serializable]
public class IAPManagerProduct
{
	public string productId;
	public bool isNonConsumable;

	public void OnPurchaseSucceeded()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
}
