using System;

using Belsavel.Currency;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// A gem package sold for money: shop item for a store product of the favor package type. It
    /// stands for no item, so ItemId is 0.
    /// </summary>
    public class FavorPackage : ICurrencyShopItem
    {
        StoreProduct _storeProduct;

        public FavorPackage(StoreProduct storeProduct)
        {
            _storeProduct = storeProduct;
        }

        public string Name
        {
            get { return _storeProduct.Title; }
        }

        /// <summary>
        /// Price in hundredths, rounded: 4.99 gives 499.
        /// </summary>
        public int Price
        {
            get { return UnityEngine.Mathf.RoundToInt(_storeProduct.NumericPrice * 100); }
        }

        public string PriceString
        {
            get { return _storeProduct.PriceString; }
        }

        public string PriceImage
        {
            get { return string.Empty; }
        }

        public string PriceCurrencyName
        {
            get { return _storeProduct.PriceCurrencyName; }
        }

        public int RewardAmount
        {
            get { return _storeProduct.Amount; }
        }

        public CurrencyType RewardType
        {
            get { return CurrencyType.Gems; }
        }

        public int ItemId
        {
            get { return 0; }
        }

        public int Discount
        {
            get { return _storeProduct.Discount; }
        }

        public string ProductId
        {
            get { return _storeProduct.ProductId; }
        }

        public StoreProductType ProductType
        {
            get { return StoreProductType.FavorPackage; }
        }

        public string Image
        {
            get { return _storeProduct.Image; }
        }

        public StoreProductBannerType BannerType
        {
            get { return _storeProduct.BannerType; }
        }

        /// <summary>
        /// The store reports success without a message, so the success message is the gem amount,
        /// for example "1,500".
        /// </summary>
        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            _storeProduct.Purchase(() => successCallback(RewardAmount.ToString("n0")), errorCallback, cancelCallback);
        }
    }
}
