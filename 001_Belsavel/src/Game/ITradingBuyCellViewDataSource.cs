/*
 * Supplies item and player images, player name, price, quantity, a world event badge image and the
 * badge types to show.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingBuyCellViewDataSource
    {
        string                              ItemImageName { get; }
        string                              PlayerImageName { get; }
        string                              PlayerName { get; }
        int                                 Price { get; }
        int                                 Quantity { get; }
        string WorldEventBadgeImageName { get; }
        /// <summary>
        /// Returns a HashSet, so each badge type appears at most once.
        /// </summary>
        HashSet<TradingBuyCellView.BadgeType> GetBadgeTypes();
    }
}
