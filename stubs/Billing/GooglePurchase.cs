// Stand-in for the Google Play billing plug-in: a purchase the inventory lists.
public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	public string productId;
	public GooglePurchaseState purchaseState;

	public GooglePurchase(string productId, GooglePurchaseState purchaseState)
	{
		this.productId = productId;
		this.purchaseState = purchaseState;
	}
}
