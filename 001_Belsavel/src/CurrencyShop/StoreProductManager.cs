using System;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// The "StoreProductList" model: the products the game sells for money. A product is offered
    /// once the store lists it too, with its price. Each time the store is asked, a purchase of
    /// these products that was paid for and not yet confirmed is sent to the server again.
    /// </summary>
    public class StoreProductManager : GameContextModel<StoreProductListMessage, StoreProductManager>
    {
        StoreProduct[] _products;

        /// <summary>
        /// With useCachedList the products the store last answered with are handed over at once,
        /// when there are any; otherwise the store is asked. The error callback, which may be null,
        /// runs when the game context holds no product list.
        /// </summary>
        public void RequestStoreProductList(Action<IStoreProduct[]> successCallback, Action errorCallback = null, bool useCachedList = true)
        {
            if (useCachedList && _products != null)
            {
                successCallback(_products);
                return;
            }

            if (Data == null || Data.products == null)
            {
                if (errorCallback != null)
                {
                    errorCallback();
                }
                return;
            }

            StoreProductMessage[] productMessages = Data.products;
            string[] productIds = new string[productMessages.Length];
            for (int i = 0; i < productMessages.Length; i++)
            {
                productIds[i] = productMessages[i].productId;
            }

            GoogleIAB.querySkuDetails(productIds, skuInfos =>
            {
                var products = new List<StoreProduct>();
                var validProductIds = new HashSet<string>();
                for (int i = 0; i < productMessages.Length; i++)
                {
                    StoreProductMessage productMessage = productMessages[i];
                    GoogleSkuInfo skuInfo = skuInfos.Find(info => info.productId == productMessage.productId);
                    // A product the store does not list cannot be bought, so it is not offered.
                    if (skuInfo == null)
                    {
                        continue;
                    }
                    products.Add(new StoreProduct(productMessage, skuInfo));
                    validProductIds.Add(productMessage.productId);
                }
                _products = products.ToArray();

                CachedTransactionManager.Instance.RestoreCachedTransactions(validProductIds);
                successCallback(_products);
            });
        }

        /// <summary>
        /// Null until the store has answered, and for an id it did not list.
        /// </summary>
        public IStoreProduct ProductForProductId(string productId)
        {
            if (_products == null)
            {
                return null;
            }
            return Array.Find(_products, product => product.ProductId == productId);
        }

        /// <summary>
        /// A new product list makes the store be asked again.
        /// </summary>
        protected override void HandleDataUpdated(StoreProductListMessage data)
        {
            _products = null;
        }
    }
}
