/// <summary>
/// Callbacks that receive the product SKU when a purchase succeeds or fails.
/// </summary>
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}
