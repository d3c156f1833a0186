/*
 * Wraps a sale item with seller name, Fbuid, avatar and trading post slot index.
 */
namespace Belsavel.Game.Trade
{
    public interface ITradingPostSaleItem
    {
        ISaleItem SaleItem { get; }
        string SellerName { get; }
        string SellerFbuid { get; }
        string SellerAvatar { get; }
        int TradingPostSlotIndex { get; }
    }
}
