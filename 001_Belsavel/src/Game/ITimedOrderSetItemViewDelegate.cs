/*
 * Receives collect, buy, perform-action and deliver calls from an item view.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetItemViewDelegate
    {
        void Collect();
        void BuyItem();
        void PerformAction();
        void DeliverOrder();
    }
}
