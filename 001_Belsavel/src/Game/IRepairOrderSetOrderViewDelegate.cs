/*
 * Gives an order view required and owned counts, a favor cost, an image path and four state flags,
 * and receives deliver, gem, make and collect presses.
 */
namespace Belsavel.Game
{
    public interface IRepairOrderSetOrderViewDelegate
    {
        int RequiredItemCount { get; }
        int OwnedItemCount { get; }
        int FavorCost { get; }
        string ItemImagePath { get; }
        bool CanDeliver { get; }
        bool WasDelivered { get; }
        bool IsReadyToCollect { get; }
        bool IsStageLocked { get; }

        void OnDeliverButtonPressed();
        void OnGemButtonPressed();
        void OnMakeButtonPressed();
        void OnCollectButtonPressed();
    }
}
