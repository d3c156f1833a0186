/*
 * Receives the integer index of a tapped item cell.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingItemSelectionCellViewControllerDelegate
    {
       void HandleItemTapped(int index);
    }
}
