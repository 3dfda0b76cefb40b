/*
 * Wraps the static store plugin in one object that keeps a request state. RequestProductListings
 * and PurchaseProduct mark a request as running; a private handler ends it when the plugin answers
 * and then raises the matching public event. Listings are cached by product id, so GetPrice
 * answers without asking the plugin, while HasPurchase asks the plugin's licence on every call.
 * Init must run first: until it does, no handler listens to the plugin and Requesting never goes
 * back to false.
 */
using System;
using System.Collections.Generic;
using OwnPlugin;

/// <summary>
/// The shop over the store plugin OwnPlugin.IAP. Got through Singleton&lt;IAPManager&gt;.Instance; Init
/// keeps the product ids and listens to the plugin. Every request answers through one of the
/// four events.
/// </summary>
public class IAPManager : IShop
{
	public event Action OnIAPListingsSucceeded;
	public event Action<string> OnIAPListingsFailed;
	public event Action<string> OnIAPPurchaseSucceeded;
	public event Action<string, string> OnIAPPurchaseFailed;

	/// <summary>
	/// These start as empty arrays rather than null, so calls made before Init send an empty id
	/// list, and Array.IndexOf in ConsumeProduct finds nothing instead of throwing.
	/// </summary>
	private string[] productIds = new string[0];
	private string[] consumableIds = new string[0];
	private Dictionary<string, ProductListing> listings = new Dictionary<string, ProductListing>();

	public bool Requesting { get; private set; }
	public bool Success { get; private set; }
	public string ErrorString { get; private set; }

	public void Init(string[] productIds, string[] consumableIds)
	{
		this.productIds = productIds;
		this.consumableIds = consumableIds;
		IAP.OnRetrieveAllProductListingsSucceeded += ListingsSucceeded;
		IAP.OnRetrieveAllProductListingsFailed += ListingsFailed;
		IAP.OnIAPPurchaseSucceeded += PurchaseSucceeded;
		IAP.OnIAPPurchaseFailed += PurchaseFailed;
	}

	public void RequestProductListings()
	{
		Begin();
		IAP.RequestAllProductListings(productIds);
	}

	public void PurchaseProduct(string productId)
	{
		Begin();
		IAP.RequestPurchase(productId);
	}

	public void ConsumeProduct(string productId)
	{
		if (Array.IndexOf(consumableIds, productId) >= 0) {
			IAP.ReportProductFulfillment(productId);
		}
	}

	/// <summary>
	/// The formatted price of a listed product; empty when it was not listed.
	/// </summary>
	public string GetPrice(string productId)
	{
		ProductListing listing;
		// A listing whose FormattedPrice is null is treated the same as an unlisted product.
		if (listings.TryGetValue(productId, out listing) && listing.FormattedPrice != null) {
			return listing.FormattedPrice;
		}
		return string.Empty;
	}

	public bool HasPurchase(string productId)
	{
		ProductLicense license = IAP.GetProductLicense(productId);
		return license != null && license.IsActive;
	}

	private void Begin()
	{
		Requesting = true;
		Success = false;
		ErrorString = null;
	}

	/// <summary>
	/// Success is true only for a null error. For example, ListingsFailed("timeout") leaves
	/// Requesting false, Success false and ErrorString "timeout".
	/// </summary>
	private void End(string error)
	{
		Requesting = false;
		Success = error == null;
		ErrorString = error;
	}

	private void ListingsSucceeded(List<ProductListing> products)
	{
		// The cache is cleared first, so a product missing from a newer listing stops having a
		// price.
		listings.Clear();
		foreach (ProductListing product in products) {
			listings[product.ProductId] = product;
		}
		// End runs before the event fires, so handlers already see Requesting false and the final
		// Success value.
		End(null);
		if (OnIAPListingsSucceeded != null) {
			OnIAPListingsSucceeded();
		}
	}

	private void ListingsFailed(string error)
	{
		End(error);
		if (OnIAPListingsFailed != null) {
			OnIAPListingsFailed(error);
		}
	}

	private void PurchaseSucceeded(string productId)
	{
		End(null);
		if (OnIAPPurchaseSucceeded != null) {
			OnIAPPurchaseSucceeded(productId);
		}
	}

	private void PurchaseFailed(string productId, string error)
	{
		End(error);
		if (OnIAPPurchaseFailed != null) {
			OnIAPPurchaseFailed(productId, error);
		}
	}
}
