/*
 * Receives item taps with the element and its RectTransform, and discard taps with item id and
 * amount.
 */
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public interface IStorageCollectionItemViewDelegate
    {
        void OnItemTapped(ICollectionViewElement element, RectTransform rectTransform);
        void OnDiscardItemTapped(int itemId, int amount);
    }
}
