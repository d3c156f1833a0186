/*
 * Banner shown on a store product: none, best value, or most popular.
 */
namespace Belsavel.CurrencyShop
{
    public enum StoreProductBannerType
    {
        None, BestValue, MostPopular
    }
}
