/*
 * Discards an amount of an item, returning a bool, and looks up an item's name and thumbnail.
 */
namespace Belsavel.Game
{
    public interface IStorageDiscardViewControllerDelegate
    {
        bool DiscardItem(int itemId, int amount);
        string GetItemName(int itemId);
        string GetItemThumbnail(int itemId);
    }
}
