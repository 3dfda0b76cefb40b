/// <summary>
/// Contract for an in-app store: request product listings, purchase, consume, price lookup and
/// ownership check by product id, plus status of the current request.
/// </summary>
public interface IShop
{
    //
    // Properties
    //

    bool Requesting
    {
        get;
    }

    bool Success
    {
        get;
    }

    string ErrorString
    {
        get;
    }

    //
    // Methods
    //

    void RequestProductListings();

    void PurchaseProduct(string productId);

    void ConsumeProduct(string productId);

    string GetPrice(string productId);

    bool HasPurchase(string productId);
}
