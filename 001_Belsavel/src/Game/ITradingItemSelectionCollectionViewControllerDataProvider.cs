/*
 * Serves item id, amount, thumbnail and badge set per index, the selectable item count and a world
 * event badge image name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemSelectionCollectionViewControllerDataProvider
    {
        int GetItemId(int index);
        int GetAmount(int index);
        string GetThumbnail(int index);
        int GetSelectableItemsCount();
        HashSet<StorageCollectionItemView.BadgeType> GetBadgeTypes(int index);
        string WorldEventBadgeImageName { get; }
    }
}
