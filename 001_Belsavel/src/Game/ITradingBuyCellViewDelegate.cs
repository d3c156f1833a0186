/*
 * Receives one parameterless callback when the buy cell is selected.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingBuyCellViewDelegate
    {
        void HandleCellSelected();
    }
}
