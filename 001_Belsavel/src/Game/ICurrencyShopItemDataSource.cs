/*
 * Returns the bonus amount for a shop item, looked up by index.
 */
namespace Belsavel.Game
{
    public interface ICurrencyShopItemDataSource
    {
        int BonusAmount(int itemIndex);
    }
}
