using System;

using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// A product of the store product list together with what the store lists for it: the list
    /// says what the product is and grants, the store gives its title, description and price in
    /// the player's currency.
    /// </summary>
    public class StoreProduct : IStoreProduct
    {
        const string kFailedPurchaseNotConfirmedString = "The purchase could not be confirmed";

        StoreProductMessage _message;
        GoogleSkuInfo _skuInfo;

        public StoreProduct(StoreProductMessage message, GoogleSkuInfo skuInfo)
        {
            _message = message;
            _skuInfo = skuInfo;
        }

        public string ProductId
        {
            get { return _message.productId; }
        }

        /// <summary>
        /// The name the product list gives, else the store's title.
        /// </summary>
        public string Title
        {
            get { return string.IsNullOrEmpty(_message.displayName) ? _skuInfo.title : _message.displayName; }
        }

        /// <summary>
        /// The amount alone, written in the current culture, for example "4.99".
        /// </summary>
        public string Price
        {
            get { return NumericPrice.ToString(); }
        }

        public string PriceString
        {
            get { return _skuInfo.price; }
        }

        public string PriceCurrencyName
        {
            get { return _skuInfo.priceCurrencyCode; }
        }

        public string Description
        {
            get { return _skuInfo.description; }
        }

        public string CurrencyCode
        {
            get { return _skuInfo.priceCurrencyCode; }
        }

        public string Image
        {
            get { return _message.productImage; }
        }

        /// <summary>
        /// The price as the store formats it, with its currency, for example "$4.99".
        /// </summary>
        public string FormattedPrice
        {
            get { return _skuInfo.price; }
        }

        public float NumericPrice
        {
            get { return _skuInfo.priceAmountMicros / 1000000f; }
        }

        public int Amount
        {
            get { return _message.amount; }
        }

        public int Discount
        {
            get { return _message.discount; }
        }

        public StoreProductBannerType BannerType
        {
            get { return (StoreProductBannerType)_message.bannerType; }
        }

        public bool IsBundle
        {
            get { return ProductType == StoreProductType.Bundle; }
        }

        public bool IsFavorPackage
        {
            get { return ProductType == StoreProductType.FavorPackage; }
        }

        public bool IsCoinPackage
        {
            get { return ProductType == StoreProductType.CoinPackage; }
        }

        public bool IsEnergyPackage
        {
            get { return ProductType == StoreProductType.EnergyPackage; }
        }

        public bool IsFoodPackage
        {
            get { return ProductType == StoreProductType.FoodPackage; }
        }

        public bool IsPackage
        {
            get { return IsFavorPackage || IsCoinPackage || IsEnergyPackage || IsFoodPackage; }
        }

        StoreProductType ProductType
        {
            get { return (StoreProductType)_message.productType; }
        }

        /// <summary>
        /// The store takes the payment, then the purchase goes to the server; success is reported
        /// only once the server lists a purchase of this product as processed, which also consumes
        /// it. A paid purchase the server has not confirmed stays with the store and is sent again
        /// when the product list is next loaded. The store here never reports a cancel.
        /// </summary>
        public void Purchase(Action successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            GoogleIAB.purchaseProduct(ProductId, purchase => ConfirmPurchase(successCallback, errorCallback), errorCallback);
        }

        void ConfirmPurchase(Action successCallback, Action<string> errorCallback)
        {
            CachedTransactionManager.TransactionRestoreDelegate restored = null;
            Action restoreFailed = null;
            Action stopWaiting = () =>
            {
                CachedTransactionManager.TransactionRestored -= restored;
                CachedTransactionManager.TransactionRestoreFailed -= restoreFailed;
            };
            restored = (productId, transactionId) =>
            {
                if (productId != ProductId)
                {
                    return;
                }
                stopWaiting();
                successCallback();
            };
            restoreFailed = () =>
            {
                stopWaiting();
                errorCallback(kFailedPurchaseNotConfirmedString);
            };

            CachedTransactionManager.TransactionRestored += restored;
            CachedTransactionManager.TransactionRestoreFailed += restoreFailed;
            if (!CachedTransactionManager.Instance.RestoreCachedTransaction(ProductId))
            {
                restoreFailed();
            }
        }
    }
}
