namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// A Google Play purchase as the game keeps it: the product bought, the order id, the purchase
    /// data exactly as Google Play signed it, and the signature.
    /// </summary>
    public class S8GooglePurchase
    {
        public S8GooglePurchase(string productId, string orderId, string originalJson, string signature)
        {
            ProductId = productId;
            OrderId = orderId;
            OriginalJson = originalJson;
            Signature = signature;
        }

        public string ProductId { get; private set; }
        public string OrderId { get; private set; }
        public string OriginalJson { get; private set; }
        public string Signature { get; private set; }
    }
}
