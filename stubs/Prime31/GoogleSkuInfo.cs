// Stand-in for the Prime31 Google IAB plugin: GoogleSkuInfo (a product queryInventory reports; no store data here).
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;

	internal GoogleSkuInfo(string productId)
	{
		this.productId = productId;
		title = productId;
		price = "";
	}

	public override string ToString()
	{
		return string.Format("<GoogleSkuInfo> productId: {0}, title: {1}, price: {2}", productId, title, price);
	}
}
