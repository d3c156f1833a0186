/*
 * Registers and unregisters an Action callback used to refresh a buy cell.
 */
using System;
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingBuyCellViewControllerDelegate
    {
        void RegisterRefreshCallback(Action refreshCallback);
        void UnregisterRefreshCallback(Action refreshCallback);
    }
}
