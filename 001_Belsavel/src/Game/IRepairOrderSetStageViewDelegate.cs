/*
 * Describes one stage: id, index, fulfilled and required counts, image path, active and complete
 * flags, plus dismiss, stage-press and RectTransform-anchored tooltip callbacks.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface IRepairOrderSetStageViewDelegate
    {
        int StageId { get; }
        int FulfilledCount { get; }
        int RequiredCount { get; }
        string RepeatableItemImagePath { get; }
        int Index { get; }
        bool IsActive { get; }
        bool IsComplete { get; }

        void Dismiss();
        void OnTooltipButtonPressed(RectTransform rectTransform);
        void OnStageButtonPressed();
    }
}
