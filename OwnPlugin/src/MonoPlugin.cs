using System;
using System.Collections.Generic;

namespace OwnPlugin
{
	/// <summary>
	/// Class App.
	/// </summary>
	public static class App
	{
		/// <summary>
		/// call: get MediaPlayer status.
		/// </summary>
		public static bool IsMediaPlayerPlaying
		{
		    // Checked each time it is read; nothing is cached.
		    get
            {
                // Always false in this build, so game audio logic that defers to a playing media
                // player never defers.
                return false;
            }
		}
		
        /// <summary>
        /// call: rate app in Store.
        /// </summary>
        public static void RateApp()
        {
        }
	};

	/// <summary>
	/// Class IAP.
	/// </summary>
	public static class IAP
	{
		/// <summary>
		/// Occurs when on IAP purchase failed.
		/// </summary>
		public static event Action<string, string> OnIAPPurchaseFailed;
		
		/// <summary>
		/// Occurs when on IAP purchase succeeded.
		/// </summary>
		public static event Action<string> OnIAPPurchaseSucceeded;
		
		/// <summary>
		/// Occurs when on retrieve all product listings failed.
		/// </summary>
		public static event Action<string> OnRetrieveAllProductListingsFailed;
		
		/// <summary>
		/// Occurs when on retrieve all product listings succeeded.
		/// </summary>
		public static event Action<List<ProductListing> > OnRetrieveAllProductListingsSucceeded;
		
		/// <summary>
		/// Gets the name of the product license.
		/// </summary>
		/// <returns>The product license.</returns>
		/// <param name="productId">Product identifier.</param>
		public static ProductLicense GetProductLicense(string productId)
		{
		    // Always null here, so callers must null-check before reading IsActive or
		    // IsConsumable, or they throw NullReferenceException.
		    return null;
		}
		
		
		/// <summary>
		/// Requests all product listings.
		/// </summary>
		public static void RequestAllProductListings()
		{
		}
		
        /// <summary>
        /// Requests all product listings.
        /// </summary>
        /// <param name="productIds">Product identifiers.</param>
        public static void RequestAllProductListings(string[] productIds)
        {
			// With no store, each id is listed at once under its own name with no price known.
			List<ProductListing> listings = new List<ProductListing>();
			foreach (string id in productIds)
				listings.Add(new ProductListing { ProductId = id, Name = id, FormattedPrice = null, ProductType = ProductType.Unknown });
			if (OnRetrieveAllProductListingsSucceeded != null)
				OnRetrieveAllProductListingsSucceeded(listings);
        }
		
		/// <summary>
		/// Requests the purchase of a product
		/// </summary>
		/// <param name="productId">Product identifier.</param>
		public static void RequestPurchase(string productId)
		{
			// With no store nothing can be bought: every purchase fails at once.
			if (OnIAPPurchaseFailed != null)
				OnIAPPurchaseFailed(productId, "no store");
		}
		
		/// <summary>
		/// Reports the product fulfillment.
		/// </summary>
		/// <param name="productId">Product identifier.</param>
		public static void ReportProductFulfillment(string productId)
		{
			// Nothing is ever bought here, so there is nothing to fulfil.
		}
	};
	
	/// <summary>
	/// Class ProductLicense.
	/// </summary>
	public class ProductLicense
	{
		/// <summary>
		/// Gets a value indicating whether this instance is active.
		/// </summary>
		/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
		public bool IsActive
		{
			// Only code in this assembly can set these, so outside callers cannot create a licence
			// that reports itself active; with no store, GetProductLicense returns none at all.
			get; internal set;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is consumable.
		/// </summary>
		/// <value><c>true</c> if this instance is consumable; otherwise, <c>false</c>.</value>
		public bool IsConsumable
		{
			get; internal set;
		}

		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		public string ProductId // product Id
		{
			get; internal set;
		}
	}

	/// <summary>
	/// Class ProductListing.
	/// </summary>
	public class ProductListing
	{
		/// <summary>
		/// Gets the formatted price - localized with currency symbol as appropriate.
		/// </summary>
		/// <value>The formatted price.</value>
		public string FormattedPrice // formatted product price
		{
			// Already formatted for display, so it is shown as is and not parsed back into a
			// number; null when no price is known, as in every listing made with no store.
			get; internal set;
		}
		
		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>The name.</value>
		public string Name // product name
		{
			get; internal set;
		}
		
		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		public string ProductId // product Id
		{
			// Holds the same identifier that is passed to RequestPurchase and GetProductLicense.
			get; internal set;
		}
		
		/// <summary>
		/// Gets the type of the product.
		/// </summary>
		/// <value>The type of the product.</value>
		public ProductType ProductType // product type
		{
			get; internal set;
		}
	}
	
	/// <summary>
	/// Enum ProductType
	/// </summary>
	public enum ProductType
	{
	    /// <summary>
	    /// Unknown is first, so it is the default value, zero, and a listing whose type was never
	    /// set reads as Unknown.
	    /// </summary>
	    Unknown,			// unknown
	    Durable,			// Non-Consumable/Durable: Feature/Upgrade
	    /// <summary>
	    /// Consumables can be bought again, and ReportProductFulfillment is called for them after
	    /// the item is granted.
	    /// </summary>
	    Consumable,			// Consumable: gives points
	}
}
