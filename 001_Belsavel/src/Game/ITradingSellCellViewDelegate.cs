/*
 * Receives one parameterless callback when the sell cell is selected.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingSellCellViewDelegate
    {
        void HandleCellSelected();
    }
}
