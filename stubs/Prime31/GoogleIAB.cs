// Stand-in for the Prime31 Google IAB (In-App Billing) plugin: GoogleIAB. init and queryInventory work (no
// purchases owned; the asked skus come back). A purchase is never paid: purchaseProduct raises
// purchaseFailedEvent. Only a test's own call to TestMakeNextPurchasePaid() makes the next purchaseProduct
// complete, with the events the plugin raises for a completed purchase. Events are raised at once.
using System.Collections.Generic;

public class GoogleIAB
{
	// Billing response code 1 (BILLING_RESPONSE_RESULT_USER_CANCELED): the purchase was not paid.
	public const int PurchaseNotPaidResponse = 1;
	public const string PurchaseNotPaidMessage = "Purchase not paid: there is no payment in this build";

	static bool sNextPurchasePaid = false;
	static readonly Dictionary<string, GooglePurchase> sOwned = new Dictionary<string, GooglePurchase>();
	static int sOrderCount = 0;

	// Test hook: the next purchaseProduct call (only that one) completes as paid.
	public static void TestMakeNextPurchasePaid()
	{
		sNextPurchasePaid = true;
	}

	public static void init(string publicKey)
	{
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		if (skus != null)
		{
			foreach (string sku in skus)
				skuInfos.Add(new GoogleSkuInfo(sku));
		}
		GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), skuInfos);
	}

	public static void purchaseProduct(string sku)
	{
		if (!sNextPurchasePaid)
		{
			GoogleIABManager.RaisePurchaseFailed(PurchaseNotPaidMessage, PurchaseNotPaidResponse);
			return;
		}
		sNextPurchasePaid = false;
		++sOrderCount;
		GooglePurchase purchase = new GooglePurchase(sku, "test-order-" + sOrderCount, "test-token-" + sOrderCount);
		sOwned[sku] = purchase;
		GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
		GoogleIABManager.RaisePurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase;
		if (sku != null && sOwned.TryGetValue(sku, out purchase))
		{
			sOwned.Remove(sku);
			GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
		}
		else
		{
			GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
		}
	}
}
