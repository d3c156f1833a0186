namespace Belsavel.Items
{
    /// <summary>
    /// Item categories the item code tests on its own; the game's full set, with the same
    /// numbers, is AppItem.ItemCategory.
    /// </summary>
    public enum ItemCategory
    {
        /// <summary>
        /// The base goods category: the raw goods that crafts are made from.
        /// </summary>
        Ingredient = 22,
    }
}
