/*
 * Adapts an IStoreProduct into a bundle-type currency-shop item. Title, price, amount, discount,
 * image and banner come from the store product, and the shop-only fields get fixed values.
 * Purchase hands off to the store product and turns its argument-free success into a callback that
 * carries the formatted reward amount.
 */
using System;

using Belsavel.Currency;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    public class BundlePackStoreProduct : ICurrencyShopItem
    {
        IStoreProduct  _storeProduct;
        
        public BundlePackStoreProduct(IStoreProduct storeProduct)
        {
            _storeProduct = storeProduct;
        }
        
        public  string Name 
        {
            // An empty title becomes null rather than an empty string.
            get { return (string.IsNullOrEmpty(_storeProduct.Title) ? null : _storeProduct.Title); }
        }
        
        public  int Price
        {
            get
            {
                float price = 0;
                // The price string is parsed with the current culture; if parsing fails, TryParse
                // sets price to 0, so Price becomes 0.
                float.TryParse(_storeProduct.Price, out price);
                
                // Converts the price to hundredths: 4.99 becomes 498.99997 as a float and rounds
                // to 499.
                return UnityEngine.Mathf.RoundToInt(price * 100);
            }
        }
        
        public  string PriceString
        {
            get { return _storeProduct.PriceString; }
        }
        
        public  string PriceImage
        {
            get { return string.Empty; }
        }
        
        public  string PriceCurrencyName
        {
            get { return _storeProduct.PriceCurrencyName; }
        }
        
        public  int RewardAmount
        {
            get { return _storeProduct.Amount; }
        }
        
        public  CurrencyType RewardType
        {
            get { return CurrencyType.Bundle; }
        }
        
        public  int ItemId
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
           get { return StoreProductType.Bundle; }
        }
        
        public string Image
        {
            get { return _storeProduct.Image; }
        }
        
        public StoreProductBannerType BannerType
        {
            get { return _storeProduct.BannerType; }
        }
        
        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            // The store product reports success without a value, so the message is built only when
            // success arrives.
            Action forwardSuccess = () => { successCallback(PurchaseSuccessMsg); };
            _storeProduct.Purchase(forwardSuccess,  errorCallback,  cancelCallback); 
        }
        
        public  string PurchaseSuccessMsg
        {
            get
            {
                // e.g. a reward amount of 1500 gives 1,500 in cultures that group digits with
                // commas.
                return RewardAmount.ToString("n0");
            }
        }
    }
}
