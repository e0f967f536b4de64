// Stand-in for the Prime31 Google IAB plugin: GooglePurchase (one purchase; only made by a test-paid purchase).
public class GooglePurchase
{
	public string orderId;
	public string productId;
	public string purchaseToken;
	public string originalJson;
	public string signature;

	internal GooglePurchase(string productId, string orderId, string purchaseToken)
	{
		this.productId = productId;
		this.orderId = orderId;
		this.purchaseToken = purchaseToken;
		originalJson = "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\",\"purchaseTime\":0,\"purchaseState\":0,\"purchaseToken\":\"" + purchaseToken + "\"}";
		signature = "";
	}

	public override string ToString()
	{
		return string.Format("<GooglePurchase> orderId: {0}, productId: {1}, purchaseToken: {2}", orderId, productId, purchaseToken);
	}
}
