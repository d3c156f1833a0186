// Stands in for Prime31's Google Play billing plugin (GoogleIAB, global namespace). No store is
// reached and nothing is paid: the store lists the products its listing holds (AddSkuInfo: the
// player lists the content's store products at the start, as the store's console was set up for
// the game), holds no purchase, and refuses every purchase unless a test has paid for the next
// purchase of a product with SetPurchase. A purchase made is held until it is consumed.
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
    const string kNoPayment = "No payment can be made here";

    static readonly Dictionary<string, GoogleSkuInfo> _skuInfos = new Dictionary<string, GoogleSkuInfo>();
    static readonly List<GooglePurchase> _purchases = new List<GooglePurchase>();
    static readonly List<GooglePurchase> _paidPurchases = new List<GooglePurchase>();

    /// <summary>
    /// The store lists this product, with its price, in place of its former listing.
    /// </summary>
    public static void AddSkuInfo(GoogleSkuInfo skuInfo)
    {
        _skuInfos[skuInfo.productId] = skuInfo;
    }

    /// <summary>
    /// For tests only: the next purchase of this purchase's product is paid, and becomes this
    /// purchase.
    /// </summary>
    public static void SetPurchase(GooglePurchase purchase)
    {
        _paidPurchases.Add(purchase);
    }

    /// <summary>
    /// Answers with what the store lists of the products asked for.
    /// </summary>
    public static void querySkuDetails(string[] skus, Action<List<GoogleSkuInfo>> onSuccess)
    {
        var skuList = new List<string>(skus);
        onSuccess(new List<GoogleSkuInfo>(_skuInfos.Values).FindAll(skuInfo => skuList.Contains(skuInfo.productId)));
    }

    /// <summary>
    /// The purchases paid for and not yet consumed.
    /// </summary>
    public static List<GooglePurchase> getPurchases()
    {
        return new List<GooglePurchase>(_purchases);
    }

    public static void purchaseProduct(string sku, Action<GooglePurchase> onSuccess, Action<string> onFailure)
    {
        GooglePurchase purchase = _paidPurchases.Find(paidPurchase => paidPurchase.productId == sku);
        if (purchase == null)
        {
            onFailure(kNoPayment);
            return;
        }
        _paidPurchases.Remove(purchase);
        _purchases.Add(purchase);
        onSuccess(purchase);
    }

    /// <summary>
    /// Consuming a product lets it be bought again; a product without a purchase is left alone.
    /// </summary>
    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = _purchases.Find(heldPurchase => heldPurchase.productId == sku);
        if (purchase != null)
        {
            _purchases.Remove(purchase);
        }
    }
}

/// <summary>
/// A purchase as the store reports it: the purchase data as the store signed it, and the signature.
/// </summary>
public class GooglePurchase
{
    public GooglePurchase(string productId, string orderId, string originalJson, string signature)
    {
        this.productId = productId;
        this.orderId = orderId;
        this.originalJson = originalJson;
        this.signature = signature;
    }

    public string productId { get; private set; }
    public string orderId { get; private set; }
    public string originalJson { get; private set; }
    public string signature { get; private set; }
}

/// <summary>
/// A product as the store lists it: price is the formatted text, priceAmountMicros the amount in
/// millionths of the currency.
/// </summary>
public class GoogleSkuInfo
{
    public GoogleSkuInfo(string productId, string title, string description, string price, string priceCurrencyCode, long priceAmountMicros)
    {
        this.productId = productId;
        this.title = title;
        this.description = description;
        this.price = price;
        this.priceCurrencyCode = priceCurrencyCode;
        this.priceAmountMicros = priceAmountMicros;
    }

    public string productId { get; private set; }
    public string title { get; private set; }
    public string description { get; private set; }
    public string price { get; private set; }
    public string priceCurrencyCode { get; private set; }
    public long priceAmountMicros { get; private set; }
}
