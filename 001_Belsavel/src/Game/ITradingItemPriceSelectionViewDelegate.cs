/*
 * Receives item image presses with their RectTransform, and a confirmed sale's price, quantity and
 * advertised flag.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemPriceSelectionViewDelegate
    {
        void HandleItemImagePressed(RectTransform imageTransform);
        void SaleConfirmed(int price, int quantity, bool advertised);
    }
}
