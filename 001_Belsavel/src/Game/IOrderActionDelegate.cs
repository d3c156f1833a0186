/*
 * Sets an order's refreshing, active, requirements-met or completed state, and exposes its cell, a
 * settable active hash and completed count.
 */
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public interface IOrderActionDelegate
    {
        void SetOrderRefreshing();
        void SetOrderActive();
        void SetOrderRequirementsMet();
        void SetOrderCompleted();
        AppCell GetCell();
        
        string ActiveOrderHash { get; set; }
        int NumberOfOrdersCompleted { get; }

    }
}
