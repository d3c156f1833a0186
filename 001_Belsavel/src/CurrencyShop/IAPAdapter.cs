using System.Collections.Generic;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// The game's side of the device's billing service.
    /// </summary>
    public static class IAPAdapter
    {
        /// <summary>
        /// The Google Play purchases paid for and not yet consumed, which are the ones the server
        /// has not confirmed yet; a new list on each call.
        /// </summary>
        public static List<S8GooglePurchase> AndroidPurchasedItems()
        {
            var purchasedItems = new List<S8GooglePurchase>();
            foreach (GooglePurchase purchase in GoogleIAB.getPurchases())
            {
                purchasedItems.Add(new S8GooglePurchase(purchase.productId, purchase.orderId, purchase.originalJson, purchase.signature));
            }
            return purchasedItems;
        }
    }
}
