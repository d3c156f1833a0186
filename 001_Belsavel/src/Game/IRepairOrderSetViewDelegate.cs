/*
 * Supplies the item name, the repeatable item's owned count, favor cost, image and purchase flag,
 * the selected stage's cost and state flags, and close, complete-stage, two gem and info
 * callbacks.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IRepairOrderSetViewDelegate
    {
        string ItemName { get; }
        int OwnedRepeatableItemCount { get; }
        int RepeatableItemFavorCost { get; }
        int CompleteSelectedStageFavorCost { get; }
        string RepeatableItemImagePath { get; }
        bool CanCompleteSelectedStage { get; }
        bool IsSelectedStageLocked { get; }
        bool IsSelectedStageComplete { get; }
        bool IsRepeatableItemPurchaseEnabled { get; }

        void OnCloseButtonPressed();
        void OnCompleteStageButtonPressed();
        void OnRepeatableItemGemButtonPressed();
        void OnCompleteStageGemButtonPressed();
        void OnInfoButtonPressed();
    }
}
