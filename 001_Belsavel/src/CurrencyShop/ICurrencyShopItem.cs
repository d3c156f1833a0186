/*
 * An item offered in the currency shop: name, price with its display string, image and currency
 * name, the amount and type of currency rewarded, item ID, discount, store product identity and
 * type, banner, and a purchase call.
 */
using Belsavel.Currency;
using Belsavel.Shop;
using System;

namespace Belsavel.CurrencyShop
{
    public interface ICurrencyShopItem
    {
        string Name { get; }
        int Price { get; }
        string PriceString { get; }
        string PriceImage { get; }
        string PriceCurrencyName { get; }
        int RewardAmount { get; }
        CurrencyType RewardType { get; }
        int ItemId { get; }
        int Discount { get; }
        string ProductId { get; }
        StoreProductType ProductType { get; }
        string Image { get; }
        StoreProductBannerType BannerType { get; }

        /// <summary>
        /// Success and error each report a string, while cancellation reports nothing.
        /// </summary>
        void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback);
    }
}
