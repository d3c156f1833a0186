/*
 * Exposes fulfilled and required counts, a stage id, an image path and an item name, with
 * slider-press and dismiss callbacks.
 */
namespace Belsavel.Game
{
    public interface IRepairOrderSetRepeatableItemSliderViewDelegate
    {
        int FulfilledCount { get; }
        int RequiredCount { get; }
        int StageId { get; }
        string RepeatableItemImagePath { get; }
        string RepairableItemName { get; }

        void OnSliderPressed();
        void Dismiss();
    }
}
