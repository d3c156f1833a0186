/*
 * Receives the integer index of the item to select.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemSelectionCollectionViewControllerDelegate
    {
        void SelectItem(int index);
    }
}
