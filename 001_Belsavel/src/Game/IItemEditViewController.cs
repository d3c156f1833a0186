/*
 * Pairs enable checks for confirm, store, rotate and sell with tap callbacks, plus a tooltip
 * toggle anchored on the tapped button's RectTransform.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IItemEditViewController
    {
        bool ConfirmEnabled();
        bool IsStoreEnabled();
        bool IsRotateEnabled();
        bool IsSellEnabled();

        void RotateTapped();
        void StoreTapped();
        void SellTapped();
        void ToggleTooltip(RectTransform sourceButtonTransform);
        void CancelTapped();
        void ConfirmTapped();
    }
}
