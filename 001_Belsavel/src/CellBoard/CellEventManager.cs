using System;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Events about any cell on the board that views subscribe to without holding the cell.
    /// </summary>
    public static class CellEventManager
    {
        /// <summary>
        /// Raised after a cell or decoration has turned, with its new rotation.
        /// </summary>
        public static event Action<IEditableGridItem, Quaternion> OnCellRotated = delegate {};

        public static void CellRotated(IEditableGridItem cell, Quaternion rotation)
        {
            OnCellRotated(cell, rotation);
        }
    }
}
