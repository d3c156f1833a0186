/*
 * A product from the platform store with its ID, title, description and image, pricing as text,
 * formatted and numeric values with currency code, amount, discount, banner, and flags marking
 * bundles and package categories.
 */
using System;

namespace Belsavel.CurrencyShop
{
    public interface IStoreProduct
    {
        string ProductId { get; }
        string Title { get; }
        string Price { get; }
        string PriceString { get; }
        string PriceCurrencyName { get; }
        string Description { get; }
        string CurrencyCode { get; }
        string Image { get; }
        string FormattedPrice { get; }
        float NumericPrice { get; }
        int Amount { get; }
        int Discount { get; }
        StoreProductBannerType BannerType { get; }
        bool IsBundle { get; }
        bool IsFavorPackage { get; }
        bool IsCoinPackage { get; }
        bool IsEnergyPackage { get; }
        bool IsFoodPackage { get; }
        bool IsPackage { get; }

        /// <summary>
        /// Unlike ICurrencyShopItem.Purchase, the success callback here takes no argument; errors
        /// still carry a message string.
        /// </summary>
        void Purchase(Action successCallback, Action<string> errorCallback, Action cancelCallback);
    }
}
