/*
 * Receives a single parameterless dismiss call from the item selection view.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemSelectionViewDelegate
    {
        void Dismiss();
    }
}
