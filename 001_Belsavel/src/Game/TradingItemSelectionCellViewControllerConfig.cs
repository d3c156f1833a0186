/*
 * Bundles item id, amount, thumbnail, world event badge image and badge set; copying the struct
 * shares the same HashSet.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
    public struct TradingItemSelectionCellViewControllerConfig
    {
        public int ItemId;
        public int Amount;
        public string Thumbnail;
        public string WorldEventBadgeImageName;
        public HashSet<StorageCollectionItemView.BadgeType> BadgeTypes;
    }
}
