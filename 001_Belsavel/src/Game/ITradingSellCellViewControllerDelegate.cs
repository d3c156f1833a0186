/*
 * Handles locked-slot purchase, idle-slot selection and sale coin collection by index, refresh
 * callback registration, and per-index tooltip toggling on a RectTransform.
 */
using System;
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingSellCellViewControllerDelegate
    {
        void PurchaseLockedSlot();
        void IdleSlotSelected(int index);
        bool CollectCoinsFromSale(int index);
        void RegisterRefreshCallback(Action refreshCallback);
        void UnregisterRefreshCallback(Action refreshCallback);
        void ToggleTooltip(int index, RectTransform target);
    }
}
