/*
 * Receives per-order actions, each with the IAppTimedOrder concerned, plus an expired-buy
 * confirmation and a request to reload one index.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetItemViewControllerDelegate
    {
        void OnConfirmExpiredBuy();
        void OnItemPerformAction(IAppTimedOrder order);
        void OnItemBuy(IAppTimedOrder order);
        void OnCollect(IAppTimedOrder order);
        void OnDelivered(IAppTimedOrder order);
        void ReloadIndex(int index);
    }
}
