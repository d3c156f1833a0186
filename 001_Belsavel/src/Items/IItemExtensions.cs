/*
 * Treats an item as valid unless its exact runtime type is NullItem.
 */
namespace Belsavel.Items
{
    public static class IItemExtensions
    {
        public static bool IsValid(this IItem item)
        {
            return item.GetType() != typeof(NullItem);
        }
    }
}
