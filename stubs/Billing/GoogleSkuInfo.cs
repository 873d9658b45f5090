// Stand-in for the Google Play billing plug-in: a product the store knows of.
public class GoogleSkuInfo
{
	public string productId;

	public GoogleSkuInfo(string productId)
	{
		this.productId = productId;
	}
}
