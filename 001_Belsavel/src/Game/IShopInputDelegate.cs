/*
 * Receives the integer id of a tapped shop item.
 */
namespace Belsavel.Game
{
    public interface IShopInputDelegate
    {
        void OnItemTapped(int itemId);
    }
}
