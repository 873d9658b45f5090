/*
 * Handles Google Play in-app purchases for ten fixed product ids and applies their in-game
 * rewards. On Start, the first instance initialises the IAP wrapper and queries the inventory for
 * every id. While the component is enabled, the inventory result re-grants any owned
 * non-consumable. PurchaseProduct maps an enum value to its id and picks a consumable or
 * non-consumable purchase by whether the id contains "nonconsumable". A successful purchase, like
 * an owned inventory item, goes through PurchaseSucceededEvent, which calls the reward method for
 * that product.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class BillingManager : MonoBehaviour {

	/// <summary>
	/// Each member matches one id string below through the products dictionary; a member added here
	/// needs an entry there, or PurchaseProduct throws KeyNotFoundException.
	/// </summary>
	public enum Product
	{
		consumable1,
		consumable2,
		consumable3,
		consumable4,
		consumable5,
		consumable6,
		nonConsumable1,
		nonConsumable2,
		nonConsumable3,
		nonConsumable4
	};
	/// <summary>
	/// Set by the first instance to run Start; later instances leave it unchanged and skip the IAP
	/// setup.
	/// </summary>
	public static BillingManager instance;

	/// <summary>
	/// Consumable ids lack the lowercase substring "nonconsumable", which is what PurchaseProduct
	/// and the inventory handler test to tell the two kinds apart.
	/// </summary>
	public static string consumable1 = "trampoline.consumable1";
	public static string consumable2 = "trampoline.consumable2";
	public static string consumable3 = "trampoline.consumable3";
	public static string consumable4 = "trampoline.consumable4";
	public static string consumable5 = "trampoline.consumable5";
	public static string consumable6 = "trampoline.consumable6";

	public static string nonConsumable1 = "trampoline.nonconsumable1";
	public static string nonConsumable2 = "trampoline.nonconsumable2";
	public static string nonConsumable3 = "trampoline.nonconsumable3";
	public static string nonConsumable4 = "trampoline.nonconsumable4";


	/// <summary>
	/// Built from the static id fields when the component is created, so it holds the ids as they
	/// stand at that moment.
	/// </summary>
	Dictionary<Product, string> products = new Dictionary<Product, string>() 
	{ 
		{Product.consumable1, consumable1},
		{Product.consumable2, consumable2},
		{Product.consumable3, consumable3},
		{Product.consumable4, consumable4},
		{Product.consumable5, consumable5},
		{Product.consumable6, consumable6},
		{Product.nonConsumable1, nonConsumable1},
		{Product.nonConsumable2, nonConsumable2},
		{Product.nonConsumable3, nonConsumable3},
		{Product.nonConsumable4, nonConsumable4}

	};
	// Use this for initialization
	void Start ()
	{
		if(instance == null)
		{
			instance = this;
			string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			IAP.init(key);
			// Queries ownership at startup so non-consumables bought earlier are applied again
			// through QueryInventorySucceededEvent.
			RequestProductData();
		}
	}

	void OnEnable ()
	{
		// Attached only while enabled and removed in OnDisable, so a disabled manager ignores
		// inventory results.
		GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
	}

	/// <summary>
	/// Each consumable handler only removes ads; the handlers differ only in which id reaches them.
	/// </summary>
	void PurchaseSucceededConsumable1()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededConsumable2()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededConsumable3()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededConsumable4()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededConsumable5()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededConsumable6()
	{
		GameManager.instance.SetAdsRemoved(true);
	}

	void PurchaseSucceededNonConsumable1()
	{
		GameManager.instance.SetAdsRemoved(true);
		// The check stops a repeated grant, such as one from a later inventory query, from
		// switching screens again once the full version is set.
		if(GameManager.IsFullVersion() == false)
		{
			GameManager.SetFullVersion(true);
			UIManager.instance.ShowUI(UIManager.UI.Previous);
		}
	}
	void PurchaseSucceededNonConsumable2()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededNonConsumable3()
	{
		GameManager.instance.SetAdsRemoved(true);
	}
	void PurchaseSucceededNonConsumable4()
	{
		GameManager.instance.SetAdsRemoved(true);
	}

	void QueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		foreach(GooglePurchase p in purchases)
		{
			// Only purchased items whose id contains "nonconsumable" are granted again;
			// consumables found in the inventory are skipped here.
			if(p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased && p.productId.Contains("nonconsumable"))
			{
				PurchaseSucceededEvent(p.productId);
			}
		}

	}

	void RequestProductData()
	{
		// The order mirrors the Product enum, and the array size must grow with any new id.
		string[] productNames = new string[10]{consumable1,consumable2,consumable3,consumable4,consumable5,consumable6,nonConsumable1,nonConsumable2,nonConsumable3,nonConsumable4};
		GoogleIAB.queryInventory(productNames);
	}

	void RestoreCompletedTransactions ()
	{
		IAP.restoreCompletedTransactions( productId =>
		                                 {
		});
	}

	/// <summary>
	/// Separate ifs compare the id against each product, so an unknown id matches none and grants
	/// nothing. Example: "trampoline.nonconsumable1" reaches only PurchaseSucceededNonConsumable1.
	/// </summary>
	void PurchaseSucceededEvent(string productId)
	{
		if(productId == consumable1)
			PurchaseSucceededConsumable1();
		if(productId == consumable2)
			PurchaseSucceededConsumable2();
		if(productId == consumable3)
			PurchaseSucceededConsumable3();
		if(productId == consumable4)
			PurchaseSucceededConsumable4();
		if(productId == consumable5)
			PurchaseSucceededConsumable5();
		if(productId == consumable6)
			PurchaseSucceededConsumable6();

		if(productId == nonConsumable1)
			PurchaseSucceededNonConsumable1();
		if(productId == nonConsumable2)
			PurchaseSucceededNonConsumable2();
		if(productId == nonConsumable3)
			PurchaseSucceededNonConsumable3();
		if(productId == nonConsumable4)
			PurchaseSucceededNonConsumable4();
	}

	/// <summary>
	/// Example: Product.nonConsumable2 maps to "trampoline.nonconsumable2", which contains
	/// "nonconsumable" and so takes the non-consumable path.
	/// </summary>
	public void PurchaseProduct(Product product)
	{
		string productName = products[product];
		if(productName.Contains("nonconsumable"))
		{
			PurchaseNonConsumableProduct(productName);
		}else
		{
			PurchaseConsumableProduct(productName);
		}
	}

	void PurchaseConsumableProduct(string productId)
	{
		// Rewards are granted only in the success callback; the error string is not used.
		IAP.purchaseConsumableProduct(productId, (bool didSucceed, string error) =>
		                              {
			if(didSucceed)
				PurchaseSucceededEvent(productId);
		});
	}

	void PurchaseNonConsumableProduct(string productId)
	{
		IAP.purchaseNonconsumableProduct(productId, (bool didSucceed, string error) =>
		                                 {
			if(didSucceed)
			{
				PurchaseSucceededEvent(productId);
			}else{
				// On failure the inventory is queried again, so an item the player already owns is
				// still granted through the inventory handler.
				RequestProductData();
			}
		});
	}

}
