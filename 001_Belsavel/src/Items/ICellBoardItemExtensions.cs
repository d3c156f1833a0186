/*
 * Treats an item as valid unless its exact runtime type is NullCellBoardItem.
 */
namespace Belsavel.Items
{
    public static class ICellBoardItemExtensions
    {
        public static bool IsValid(this ICellBoardItem cellBoardItem)
        {
            return cellBoardItem.GetType() != typeof(NullCellBoardItem);
        }
    }
}
