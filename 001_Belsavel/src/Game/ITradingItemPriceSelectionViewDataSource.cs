/*
 * Supplies whether an item is selected, its image and name, price and quantity bounds with a
 * default price, and free-promotion availability, timing and favor cost.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemPriceSelectionViewDataSource
    {
        bool IsItemSelected { get; }
        string ItemImage { get;}
        string ItemName { get; }
        int PriceMin {get;}
        int DefaultPrice {get;}
        int PriceMax {get;}
        int QuantityMin {get;}
        int QuantityMax {get;}
        bool FreePromotionAvailable { get; }
        long TimeUntilFreePromotion { get; }
        int PromotionFavorCost { get; }

    }
}
