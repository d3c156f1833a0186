/*
 * Receives a purchase press with the pressed shop item and its index.
 */
using Belsavel.CurrencyShop;

namespace Belsavel.Game
{
    public interface ICurrencyShopDelegate
    {
        void OnPurchasePressed(ICurrencyShopItem item, int index);
    }
}
