/*
 * Tests in-app purchases against the GoogleIAB test store: paying for the full version removes the
 * ads, an owned product is restored after a reinstall, and unpaid purchases grant nothing. The
 * constructor counts inventory queries. Reinstall wipes saved data without resetting the store, so
 * products marked paid stay owned.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PurchaseTest : GameTest
{
	int inventories;

	public PurchaseTest()
	{
		// Counts each successful inventory query on a static event, added after GameTest has built
		// the scene.
		GoogleIABManager.queryInventorySucceededEvent += (purchases, skus) => inventories++;
	}

	static List<IAPManagerProduct> Products() { return IAPManager.instance.products; }

	/// <summary>The app starts again with the same store, its saved data cleared.</summary>
	void Reinstall()
	{
		// Dispose unloads the scene and clears static delegates before the fresh build.
		Dispose();
		PlayerPrefs.DeleteAll();
		Scene.Build();
		Engine.Run(1.2f);
	}

	[Fact]
	public void BuyingTheFullVersionRemovesTheAdsAndStepsBack()
	{
		Assert.True(Shown("HovelAdWindow"));
		Assert.False(GameManager.instance.AdsRemoved());
		Do("click CloseAd", "click SignIn", "click SpecialUpgrade");
		Assert.True(Shown("Upgrade"));

		// Marks the product as paid in the test store, so the Buy click succeeds.
		GoogleIAB.MarkPaidForTest(BillingManager.nonConsumable1);
		Do("click Buy");
		Assert.Contains("Google Play: purchase of trampoline.nonconsumable1 succeeded", Device.lines);
		Assert.True(GameManager.instance.AdsRemoved());
		Assert.True(GameManager.IsFullVersion());
		Assert.True(Shown("MainMenu") && !Shown("Upgrade") && Shown("SpecialHelp"));
		Do("click PlayFreestyle");
		Assert.DoesNotContain("banner", Screen());
	}

	/// <summary>
	/// Only product 0 comes back after a reinstall and a restore; product 1 does not, and neither
	/// makes IsFullVersion true.
	/// </summary>
	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void AnOwnedNonConsumableIsRestored(int product, bool restored)
	{
		GoogleIAB.MarkPaidForTest(Products()[product].productId);
		IAPManager.instance.PurchaseProduct(Products()[product]);
		Assert.True(GameManager.instance.AdsRemoved());

		Reinstall();
		Assert.Equal(restored, GameManager.instance.AdsRemoved());
		// The flag is cleared so that the restore alone decides it.
		GameManager.instance.SetAdsRemoved(false);
		IAPManager.instance.RestoreCompletedTransactions();
		Assert.Equal(restored, GameManager.instance.AdsRemoved());
		Assert.False(GameManager.IsFullVersion());
	}

	[Fact]
	public void UnpaidPurchasesGrantNothingAndAFailedNonConsumableAsksForTheInventory()
	{
		Do("click CloseAd", "click SignIn", "click SpecialUpgrade", "click Buy");
		// The failed full-version purchase queries the inventory once. The failed consumable does
		// not, the failed first IAP product queries again, and the second product and the restore
		// do not.
		Assert.Equal(1, inventories);
		BillingManager.instance.PurchaseProduct(BillingManager.Product.consumable1);
		Assert.Equal(1, inventories);
		IAPManager.instance.PurchaseProduct(Products()[0]);
		Assert.Equal(2, inventories);
		IAPManager.instance.PurchaseProduct(Products()[1]);
		IAPManager.instance.RestoreCompletedTransactions();
		Assert.Equal(2, inventories);

		Do("wait 1");
		// All four unpaid purchase attempts are logged as failed within a second.
		Assert.Equal(4, Device.lines.FindAll(line => line.StartsWith("Google Play: purchase of") && line.EndsWith("failed")).Count);
		Assert.False(GameManager.instance.AdsRemoved());
		Assert.False(GameManager.IsFullVersion());
		Assert.True(Shown("Upgrade") && Shown("Buy"));
	}
}
