namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// Picks the shop items to offer out of a list of packages.
    /// </summary>
    public interface ICurrencyShopItemsPredicate
    {
        bool Accepts(ICurrencyShopItem item);
    }
}
