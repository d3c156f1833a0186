using System.Collections.Generic;

namespace Belsavel.Game
{
    public interface ICraftingItemViewDataSource
    {
        /// <summary>
        /// Each flag is a separate property, so one item can be locked and highlighted at once.
        /// </summary>
        int CraftId { get; }
        bool IsHidden { get; }
        bool IsLocked { get; }
        bool IsHighlighted { get; }
        bool AreIngredientsReady { get; }
        string ImageName { get; }
        string InWorldEventBadgeImageName { get; }

        /// <summary>
        /// A set of badge types.
        /// </summary>
        /// <returns>The badge types of the item.</returns>
        HashSet<CraftingItemView.BadgeType> GetBadgeTypes();
    }
}
